/*
 * While the camera-distance check allows it, each frame casts a ray leftward from the frog. On a
 * hit it plays the attack animation and shows the tongue; otherwise it plays idle and hides the
 * tongue.
 */
using MoreMountains.Tools;
using UnityEngine;

public class FrogAttack : MonoBehaviour
{
    #region Variables
    public LayerMask MoveOnSightLayer;
    public float ViewDistance = 10f;
    public Vector3 MoveOnSightRayOffset = Vector3.zero;
    public GameObject Tongue;
    public AudioClip frogSound;
    #endregion //Variables

    #region Methods

    void Update()
    {
        // Beyond 20 units the method returns early, so the animation and tongue keep whatever
        // state they had last.
        if (GetComponent<CameraVisible>().GetDistance() > 20.0f)
            return;

        Vector2 startposition = transform.position + MoveOnSightRayOffset;
        // Only colliders on MoveOnSightLayer within ViewDistance of the offset start point count
        // as a hit.
        RaycastHit2D hit = MMDebug.RayCast(startposition, Vector2.left, ViewDistance, MoveOnSightLayer, Color.gray, true);

        if (hit)
        {
            GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "Attack";
            Tongue.SetActive(true);
        }
        else
        {
            Tongue.SetActive(false);
            GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "Idle";
        }
    }
    #endregion //Methods
}
