/*
 * A bonus block that breaks after NumberOfAllowedHits qualifying hits. When it breaks, it spawns
 * an optional break effect, plays a sound, drops a coin or sword item with equal odds and destroys
 * itself. Start sets the hit counter, and the exit and respawn handlers defer to the base block.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using UnityEngine;

public class BoxBreak : BonusBlock
{
    public GameObject breakEffect;
    public GameObject coinItem,swordItem;
    public AudioClip breakBoxFX;
    private void Awake()
    {
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0);
    }
    public override void Start()
    {
        _numberOfHitsLeft = NumberOfAllowedHits;
    }
    public void Update()
    {
    }
    public override void OnTriggerEnter2D(Collider2D collider)
    {
        // Once the counter reaches zero, any further trigger is ignored.
        if (_numberOfHitsLeft == 0)
        {
            return;
        }
        // Because && binds tighter than ||, a projectile counts from any side, while a
        // CorgiController counts only when its position is lower than the block's.
        if (collider.GetComponent<CorgiController>() != null && collider.transform.position.y < this.transform.position.y || collider.GetComponent<Projectile>()!=null)
        {
            _hit = true;
            _numberOfHitsLeft--;
            if (_numberOfHitsLeft == 0)
            {
                if(breakEffect != null)
                    Instantiate(breakEffect, transform.position, Quaternion.identity);
                SoundManager.Instance.PlaySound(breakBoxFX, transform.position);
                // Integer Random.Range excludes its upper bound, so random is 0 or 1, each half
                // the time.
                int random = Random.Range(0, 2);
                if (random == 0)
                    Instantiate(coinItem, transform.position, Quaternion.identity);
                else 
                    Instantiate(swordItem, transform.position, Quaternion.identity);

                Destroy(this.gameObject);
            }
        }
    }

    IEnumerator DelayInstance()
    {
        yield return new WaitForSeconds(.3f);
        int ran = Random.Range(0, 2);
        if (ran == 0)
            Instantiate(coinItem, transform.position, Quaternion.identity);
        else
            Instantiate(swordItem, transform.position, Quaternion.identity);
    }
    public override void OnTriggerExit2D(Collider2D collider)
    {
        base.OnTriggerExit2D(collider);
    }
    public override void OnPlayerRespawn(CheckPoint checkpoint, Character player)
    {
        base.OnPlayerRespawn(checkpoint, player);
    }
}
