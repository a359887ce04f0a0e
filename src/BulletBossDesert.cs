using UnityEngine;

/// <summary>
/// Start is empty, so this adds no behaviour to its object.
/// </summary>
public class BulletBossDesert : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
}
