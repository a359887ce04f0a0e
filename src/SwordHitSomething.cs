/*
 * Spawns effectHit when this projectile's trigger touches a collider tagged Ground, half a unit
 * left of it if Direction.x is -1 and half a unit right otherwise.
 */
using UnityEngine;
using MoreMountains.CorgiEngine;

public class SwordHitSomething : MonoBehaviour
{
    public GameObject effectHit;
    void Start()
    {
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag != "Ground")
            return;
        float dirHit = GetComponent<Projectile>().Direction.x == -1 ? transform.position.x - 0.5f : transform.position.x + 0.5f;
        Instantiate(effectHit, new Vector3(dirHit, transform.position.y, transform.position.z), Quaternion.identity);
    }
}
