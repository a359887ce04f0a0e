// Stand-in for the Corgi Engine kit's MoreMountains.Tools (singletons, events, state machines, debug and maths helpers, path movement).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MoreMountains.Tools
{
    public class Singleton<T> : MonoBehaviour where T : Component
    {
        protected static T _instance;

        /// <summary>The one that registered in its Awake, else the scene's T, else a new GameObject holding a T.</summary>
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null) _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return _instance;
            }
        }

        protected virtual void Awake()
        {
            _instance = this as T;
        }
    }

    /// <summary>A Singleton that is kept across scene loads.</summary>
    public class PersistentSingleton<T> : Singleton<T> where T : Component
    {
        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }
    }

    public interface MMEventListener<T>
    {
        void OnMMEvent(T eventType);
    }

    public static class MMEventManager
    {
        static readonly Dictionary<Type, List<object>> listeners = new Dictionary<Type, List<object>>();

        static MMEventManager()
        {
            Engine.Resetting += listeners.Clear;
        }

        public static void AddListener<T>(MMEventListener<T> listener)
        {
            if (!listeners.ContainsKey(typeof(T))) listeners[typeof(T)] = new List<object>();
            listeners[typeof(T)].Add(listener);
        }

        public static void RemoveListener<T>(MMEventListener<T> listener)
        {
            if (listeners.TryGetValue(typeof(T), out var list)) list.Remove(listener);
        }

        /// <summary>Every listener of that event type gets it; one removed meanwhile is safe.</summary>
        public static void TriggerEvent<T>(T newEvent)
        {
            if (!listeners.TryGetValue(typeof(T), out var list)) return;
            foreach (MMEventListener<T> listener in list.ToList()) listener.OnMMEvent(newEvent);
        }
    }

    public class MMStateMachine<T>
    {
        public T CurrentState { get; protected set; }
        public T PreviousState { get; protected set; }

        public virtual void ChangeState(T newState)
        {
            PreviousState = CurrentState;
            CurrentState = newState;
        }
    }

    public static class MMAnimator
    {
        /// <summary>Sets the bool only when the name is among the registered parameters.</summary>
        public static void UpdateAnimatorBool(Animator animator, string parameterName, bool value, List<string> parameterList)
        {
            if (parameterList.Contains(parameterName)) animator.SetBool(parameterName, value);
        }
    }

    public static class MMDebug
    {
        /// <summary>A Physics2D.Raycast; nothing is drawn.</summary>
        public static RaycastHit2D RayCast(Vector2 rayOriginPoint, Vector2 rayDirection, float rayDistance, LayerMask mask, Color color, bool drawGizmo = false) =>
            Physics2D.Raycast(rayOriginPoint, rayDirection, rayDistance, mask);

        public static void DebugLogTime(string message) => Debug.Log($"[{Time.time:0.000}] {message}");
    }

    public static class MMMaths
    {
        public static float Remap(float x, float A, float B, float C, float D) => C + (x - A) / (B - A) * (D - C);
    }

    public class MMTouchButton : MonoBehaviour { }

    public class InformationAttribute : Attribute
    {
        public enum InformationType { Error, Info, None, Warning }
        public InformationAttribute(string message, InformationType type, bool messageAfterProperty) { }
    }

    /// <summary>
    /// Moves its object through PathElements in turn (each relative to where it started) at MovementSpeed, for ever.
    /// _currentIndex is the point it heads to: it starts on point 0 heading to point 1, and on reaching a point the
    /// next point's index, 0 after the last, becomes _currentIndex.
    /// </summary>
    public class PathMovement : MonoBehaviour
    {
        public List<Vector3> PathElements = new List<Vector3>();
        public float MovementSpeed = 1;
        protected int _currentIndex;
        protected Vector3 _originalPosition;

        protected virtual void Start()
        {
            Initialization();
        }

        protected virtual void Initialization()
        {
            _originalPosition = transform.position;
            _currentIndex = 1;
        }

        protected virtual void Update()
        {
            if (PathElements.Count < 2) return;
            var target = _originalPosition + PathElements[_currentIndex];
            transform.position = Vector2.MoveTowards(transform.position, target, MovementSpeed * Time.deltaTime);
            if (Vector3.Distance(transform.position, target) < 1e-4f) _currentIndex = (_currentIndex + 1) % PathElements.Count;
        }
    }
}
