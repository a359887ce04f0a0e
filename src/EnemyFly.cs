/*
 * Makes a flying enemy that stays dormant until the player is within 40 units. Then it wakes its
 * other scripts and animator, turns to face the player and drifts toward them. DistanceToPlayer
 * runs every 0.1 seconds from Start to switch this state, while Update does the movement each
 * frame.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;

public class EnemyFly : MonoBehaviour {

    // Use this for initialization
    GameObject player;

    public float speed;
    Rigidbody2D rigidbody2D;
    Animator anim ;
    float scaleX;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        rigidbody2D = GetComponent<Rigidbody2D>();
        // The starting scale magnitude is stored so that flipping changes only its sign.
        scaleX = transform.localScale.x;
    }

    void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        InvokeRepeating("DistanceToPlayer", 0.1f, 0.1f );
    }
    
    // Update is called once per frame
    void Update () {
        if ( Vector3.Distance(player.transform.position, this.gameObject.transform.position) > 40)
        {
            return;
        }
        // Moves straight toward the player at a fixed 3 units per second.
        transform.position = Vector2.MoveTowards(transform.position, player.transform.position, 3f * Time.deltaTime);
    }

    public void DistanceToPlayer()
    {
        if (Vector3.Distance(player.transform.position, this.gameObject.transform.position) <= 40)
        {
            HandleComponent(true);
            if (transform.position.x >= player.transform.position.x )
            {
                Vector3 temp = transform.localScale;
                temp.x = scaleX;
                transform.localScale = temp;
            }
            else if (transform.position.x < player.transform.position.x)
            {
                Vector3 temp = transform.localScale;
                temp.x = -scaleX;
                transform.localScale = temp;
            }
            speed = 3;
        }
        else
        {
            HandleComponent(false);
            speed = 0;
        }
    }

    void HandleComponent(bool state)
    {
        MonoBehaviour[] comps = this.gameObject.GetComponents<MonoBehaviour>();
        foreach(MonoBehaviour comp in comps)
        {
            // Skipping itself keeps this script's Update and the repeating distance check running
            // while the other scripts are off, so the enemy can wake again.
            if (comp == GetComponent<EnemyFly>())
            {
                continue;
            }
            comp.enabled = state;
        }

        if (anim != null)
        {
            anim.enabled = state;
        }
       
    }

}
