/*
 * A collectible coin that tags itself as an item, destroys itself when a collider tagged Player
 * enters its trigger, and, if effectCoins is set, spawns that effect from the particle pool at the
 * coin's position.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;
using PathologicalGames;

public class CoinManagers : MonoBehaviour
{
    Animator anim;
    public GameObject effectCoins;
    public static bool isMargnet = false;
    public float speed;
    private float timeMargnet;
    public static CoinManagers instance;
    void Start()
    {
        // Each coin overwrites the shared static, so it refers to the most recently started coin.
        instance = this;
        gameObject.tag = "Item";
        gameObject.layer = 11;
        anim = GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Destroy(gameObject);

            if (effectCoins != null)
                PoolManager.Pools[UtilsLocal.nameParticles].Spawn(effectCoins.transform, transform.position, Quaternion.identity);
        }
    }
    void Update()
    {
        MoveCoinByMargnet();
    }
    void ActivedAnim()
    {
    }
    public void MoveCoinByMargnet()
    {
    }
}
