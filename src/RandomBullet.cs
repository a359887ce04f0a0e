/*
 * Every 10 seconds, activates the knife object and moves it to a randomly chosen transform from
 * listPostPickKnife, for as long as the object lives.
 */
using System.Collections;
using System.Collections.Generic;

using MoreMountains.Tools;
using MoreMountains.CorgiEngine;

using UnityEngine;


public class RandomBullet : MonoBehaviour
{
    public GameObject knife;
    public List<Transform> listPostPickKnife;
    
    void Start()
    {
        StartCoroutine(RandomKnife());
    }

    IEnumerator RandomKnife()
    {
        while (true)
        {
            
            yield return new WaitForSeconds(10);
            // The integer range excludes Count, so any index from 0 to Count-1 can be picked.
            int random = Random.Range(0, listPostPickKnife.Count);
            knife.SetActive(true);
            knife.transform.position = listPostPickKnife[random].transform.position;
        }
    }
}
