// Stand-in for Spine's Unity runtime (Spine.Unity): holds the animation name and speed; Spine draws nothing here.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName;
        public float timeScale = 1;
    }
}
