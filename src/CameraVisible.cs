/*
 * Once a second, starting one second after Start, switches every other MonoBehaviour on this
 * object and its Animator on when the tagged player is within 30 units, and off when the player is
 * farther away. The player is looked up only once, in Start. If no object tagged Player exists
 * then, each check returns without changing anything.
 */
using UnityEngine;

public class CameraVisible : MonoBehaviour
{
    private Animator anim;
    private GameObject player;
    public static bool isHitPlayer = false;
    private void Awake()
    {
        anim = GetComponent<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        InvokeRepeating("CheckDistance", 1, 1);
    }
    private void CheckDistance()
    {
        if (player == null)
        {
            return;
        }
        if (GetDistance() <= 30f)
        {
            HandleComponent(true);
        }
        else
        {
            HandleComponent(false);
        }
    }
    private void HandleComponent(bool state)
    {
        MonoBehaviour[] monoGameObj = gameObject.GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour mono in monoGameObj)
        {
            // Skips itself so the repeating check keeps running after everything else is switched
            // off.
            if (mono == GetComponent<CameraVisible>())
                continue;
            if (mono != null)
                mono.enabled = state;
        }
        if (anim != null)
            anim.enabled = state;
    }

    public float GetDistance()
    {
        return Vector3.Distance(player.transform.position, gameObject.transform.position);
    }
}
