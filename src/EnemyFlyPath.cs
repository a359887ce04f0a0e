/*
 * Path follower that mirrors the enemy horizontally at chosen path points. Each frame, after the
 * base movement, FlipEnemy compares the current index with ListFlipPoint and with index 1. On a
 * match, Flip negates the x scale unless that index was already handled. currentIndexTemp records
 * the handled index so each arrival flips only once.
 */
using System.Collections.Generic;
using UnityEngine;

using MoreMountains.Tools;
public class EnemyFlyPath : PathMovement{
    [Header("Flip")]
    [Information("Add point where enemy flip(set size int list).Position of point change+1.If flip at the end point and '0' point set value==0.For ex:size path==6.Want enemy flip at 3,4,5 point.set size list==3 and value 3+1,4+1, and 5 point is end point==0.if size of path==2 set size list=1 with value=0", InformationAttribute.InformationType.Info, false)]
    public List<int> ListFlipPoint;

    private int currentIndexTemp;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
    }
    protected override void Initialization()
    {
        base.Initialization();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        FlipEnemy();
    }
    private void FlipEnemy()
    {

        // With an empty ListFlipPoint the loop body never runs, so the enemy never flips, not even
        // at index 1.
        for(int i = 0; i < ListFlipPoint.Count; i++)
        {
            // Index 1 counts as a flip point in addition to the listed values.
            if (_currentIndex == ListFlipPoint[i] || _currentIndex == 1)
            {
                Flip();
                // Set after Flip, so only the first match on a new index flips. Example: arriving
                // at index 4 with temp 2 gives 3 != 2, so it flips and temp becomes 3; later
                // matches on index 4 see 3 == 3 and skip.
                currentIndexTemp = _currentIndex - 1;
            }
               
        }
    }
    private void Flip()
    {
        if(_currentIndex-1 != currentIndexTemp)
        {
            Vector3 scale = this.transform.localScale;
            scale.x *= -1;
            this.transform.localScale = scale;
        }
       
    }
}
