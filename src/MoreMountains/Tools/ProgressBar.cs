using UnityEngine;

namespace MoreMountains.Tools
{	
	/// <summary>
	/// Add this class to a panel and bind your bar in it, and it'll manage updating it. 
	/// </summary>
	public class ProgressBar: MonoBehaviour 
	{	
		/// the transform's foreground bar
		public Transform ForegroundBar;
		/// the player to display this progress bar for
		public string PlayerID;
		
		protected float _newPercent;
		/// <summary>
		/// Starts at one so y and z stay full; only x is ever overwritten.
		/// </summary>
		protected Vector3 _newLocalScale = Vector3.one;
		
		/// <summary>
		/// Displays the bar at the percent of the current value between min and max.
		/// </summary>
		public virtual void UpdateBar(float currentValue, float minValue, float maxValue)
		{
			_newPercent = MMMaths.Remap(currentValue,minValue,maxValue,0f,1f);
			// Width scales about the bar's pivot, so the pivot decides which side the bar shrinks
			// toward.
			_newLocalScale.x=_newPercent;        
	
			if (ForegroundBar!=null)
			{
				ForegroundBar.localScale=_newLocalScale;					
			}			
		}
	}
}
