/*
 * Runs a boss attack loop. Every 5 seconds it stops moving, plays the attack animation and sound,
 * and fires one bullet a second later. It then resumes walking at speed 2 after 2.5 seconds.
 * BossDead sets a flag that ends the loop, disables every MonoBehaviour on the object, and 2.5
 * seconds later plays the win sound and raises the level-end event.
 */
using System.Collections;
using System.Collections.Generic;

using MoreMountains.Tools;
using MoreMountains.CorgiEngine;

using UnityEngine;

public class AIBossForest : Singleton<AIBossForest>
{
    public GameObject Bullet;
    bool isDead = false;

    public AudioClip Attack,Walk,winFX;

    private void Start()
    {
        StartCoroutine(AttackAction());
    }
    IEnumerator AttackAction()
    {
        while (true)
        {
            // Checked once per cycle only, so Shoot checks the same flag itself, since its Invoke
            // can fire after death.
            if (isDead)
                break;
            yield return new WaitForSeconds(5f);
            GetComponent<Animator>().SetTrigger("Attacking");
            GetComponent<CharacterHorizontalMovement>().MovementSpeed = 0;
            SoundManager.Instance.PlaySound(Attack, transform.position);

            Invoke("Shoot", 1f);

            yield return new WaitForSeconds(2.5f);
            GetComponent<Animator>().SetTrigger("Walk");
            GetComponent<CharacterHorizontalMovement>().MovementSpeed = 2;

        }
       
        
    }

    void Shoot()
    {

        if (isDead)
            return;

        // The bullet spawns 1.8 below and always 5 units to the right (+x) of the boss.
        float posY = transform.position.y - 1.8f;
        Instantiate(Bullet, new Vector3(transform.position.x + 5, posY, transform.position.z), Quaternion.identity);
    }

    public void BossDead()
    {
        isDead = true;
        GetComponent<Animator>().SetTrigger("Dead");

        MonoBehaviour[] scripts = gameObject.GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts)
        {
            script.enabled = false;
        }
        Invoke("CallWin", 2.5f);
    }


    void CallWin()
    {
        SoundManager.Instance.PlaySound(winFX, transform.position);

        MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.LevelEnd));
    }

}
