/*
 * At Start, moves the platform back and forth between its current position and height posMove,
 * taking timeMove seconds each way, without end; x and z stay fixed.
 */
using UnityEngine;

public class PlatformLeanTween : MonoBehaviour
{

    public float posMove;
    public float timeMove;
    public float timeDelay;
    BoxCollider2D collider;
    Vector3 s, c;
    Ray2D ray;
    RaycastHit2D hit;
    public LayerMask collisionMask;
    int collisionDivisionsX = 6;
    float widthRayX = 1.7f;
    void Start()
    {
        LeanTween.move(gameObject, new Vector3(transform.position.x, posMove, transform.position.z), timeMove).setLoopPingPong();
    }

}
