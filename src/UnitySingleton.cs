/*
 * Gives each component type T one shared instance found lazily. The first read of Instance
 * searches the scene and, if nothing is found, creates a GameObject named after the type with T
 * added.
 */
using UnityEngine;

public class UnitySingleton<T> : MonoBehaviour where T:MonoBehaviour
{
    #region Variables
    private static T _instance;
    #endregion // Variables


    #region Properties

    public static T Instance
    {
        get
        {
            // Unity's overloaded null check also treats a destroyed component as null, so a
            // destroyed instance is searched for or recreated again.
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));

                if (_instance == null)
                {
                    GameObject singleton = new GameObject();
                    _instance = singleton.AddComponent(typeof(T)) as T;
                    singleton.name = typeof(T) + "Container";
                }
            }

            return _instance;
        }
    }

    #endregion // Properties
}
