/*
 * Runs a desert boss that alternates between running and firing volleys of pooled bullets at the
 * player until it dies. Start finds the Player-tagged object and starts the AttackAction loop, and
 * Update keeps the boss facing that player. BossDead sets the shared isDead flag, which stops both
 * of these, and then ends the level after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using PathologicalGames;
using Spine.Unity;
using UnityEngine;

public class AIBossDesert : Singleton<AIBossDesert> {

    public Rigidbody2D bullet;
    public GameObject positionBullet;
    Vector2 dirPlayer;

    GameObject player;

    bool isDead = false;

    public AudioClip stepFoot;
    public AudioClip Attack;
    private void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine(AttackAction());
    }

    // Update is called once per frame
    void Update()
    {
        if (isDead)
        {
            return;
        }
        
        // The scale x is set to exactly 1 or -1, so in AttackAction the running speed is this
        // facing sign times 1.
        if (transform.position.x >= player.transform.position.x)
        {
            Vector3 temp = transform.localScale;
            temp.x = 1;
            transform.localScale = temp;
        }
        else if (transform.position.x < player.transform.position.x)
        {
            Vector3 temp = transform.localScale;
            temp.x = -1;
            transform.localScale = temp;
        }

    }

    /// <summary>
    /// One cycle lasts about 10 seconds: 5 seconds of running, then volleys of 3, 1 and 4 bullets,
    /// each followed by 1.667 seconds. isDead is checked only at the top of each cycle.
    /// </summary>
    IEnumerator AttackAction()
    {
        while (true)
        {
            if (isDead)
            {
                yield break;
            }
            GetComponent<SkeletonAnimation>().AnimationName = "Running";
            GetComponent<CharacterHorizontalMovement>().MovementSpeed = transform.localScale.x * 1;
            yield return new WaitForSeconds(5f);

            GetComponent<SkeletonAnimation>().AnimationName = "Attack";
            GetComponent<CharacterHorizontalMovement>().MovementSpeed = 0;
            ShootFire(3);
            yield return new WaitForSeconds(1.667f);
            ShootFire(1);
            yield return new WaitForSeconds(1.667f);
            ShootFire(4);
            yield return new WaitForSeconds(1.667f);
        }
    }

    //Ban luoi lua
    void ShootFire(int numberFire)
    {
        for (int i = numberFire; i > 0; i--)
        {
            float abX = player.transform.position.x - transform.position.x;
            // Each bullet in a volley aims 2 units lower than the one after it. For ShootFire(3),
            // i runs 3, 2, 1, which gives offsets of 4, 2 and 0 below the player, so the last
            // bullet aims straight at them.
            float abY = player.transform.position.y - transform.position.y - 2 * i + 2;
            dirPlayer = new Vector2(abX, abY);

            Transform clone = PoolManager.Pools[UtilsLocal.nameBullet].Spawn(bullet.transform, positionBullet.transform.position, Quaternion.identity);
            // Normalizing gives every bullet a speed of 5, whatever the distance to the player.
            clone.GetComponent<Rigidbody2D>().velocity = dirPlayer.normalized * 5f;
            float angle = player.transform.position.y > transform.position.y ? 180 - (player.transform.position.x - 40 * transform.localScale.x) : player.transform.position.x - 40 * transform.localScale.x;
            clone.transform.localEulerAngles = new Vector3(0, 0, angle);

            PersistentSingleton<SoundManager>.Instance.PlaySound(Attack, transform.position);
        }
    }

    void DelayAnimDead()
    {
        GetComponent<SkeletonAnimation>().timeScale = 0;

    }
    public void BossDead()
    {
        isDead = true;
        GetComponent<SkeletonAnimation>().AnimationName = "Die";
        // Invoke finds methods by name, so renaming DelayAnimDead or CallWin breaks these delayed
        // calls. Setting timeScale to zero after 0.3 seconds holds the Die pose.
        Invoke("DelayAnimDead", 0.3f);
        GetComponent<CharacterHorizontalMovement>().MovementSpeed = 0;
        GetComponent<BoxCollider2D>().enabled = false;
        Invoke("CallWin", 2f);

    }

    void CallWin()
    {
        MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.LevelEnd));


    }
}
