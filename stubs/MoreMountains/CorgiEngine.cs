// Stand-in for the Corgi Engine kit's MoreMountains.CorgiEngine: game and level managers, characters, pickups, blocks and sound, plain.
using System.Collections.Generic;
using System.Linq;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace MoreMountains.CorgiEngine
{
    public enum CorgiEngineEventTypes { LevelEnd, PlayerDeath, Pause, UnPause }

    public struct CorgiEngineEvent
    {
        public CorgiEngineEventTypes EventType;
        public CorgiEngineEvent(CorgiEngineEventTypes eventType) { EventType = eventType; }
    }

    public enum PauseMethods { PauseMenu, NoPauseMenu }

    public class GameManager : PersistentSingleton<GameManager>, MMEventListener<CorgiEngineEvent>
    {
        public int Points;
        public bool Paused;
        protected bool _pauseMenuOpen;

        protected virtual void Start() { }

        public virtual void SetTimeScale(float newTimeScale) => Time.timeScale = newTimeScale;
        public virtual void ResetTimeScale() => Time.timeScale = 1;

        public virtual void Pause(PauseMethods pauseMethod = PauseMethods.PauseMenu)
        {
            SetTimeScale(0);
            Paused = true;
            _pauseMenuOpen = pauseMethod == PauseMethods.PauseMenu;
        }

        public virtual void UnPause(PauseMethods pauseMethod = PauseMethods.PauseMenu)
        {
            ResetTimeScale();
            Paused = _pauseMenuOpen = false;
        }

        public virtual void OnMMEvent(CorgiEngineEvent engineEvent)
        {
            if (engineEvent.EventType == CorgiEngineEventTypes.Pause) Pause();
            if (engineEvent.EventType == CorgiEngineEventTypes.UnPause) UnPause();
        }

        protected virtual void OnEnable() => MMEventManager.AddListener<CorgiEngineEvent>(this);
        protected virtual void OnDisable() => MMEventManager.RemoveListener<CorgiEngineEvent>(this);
    }

    public class LevelManager : Singleton<LevelManager>
    {
        public List<Character> Players;
        public CheckPoint CurrentCheckPoint;

        /// <summary>The scene's player Characters.</summary>
        protected virtual void Start()
        {
            Players = FindObjectsOfType<Character>().Where(c => c.tag == "Player").ToList();
        }

        /// <summary>Pauses the players, or lets paused ones go back to what they were.</summary>
        public virtual void ToggleCharacterPause()
        {
            foreach (var player in Players)
            {
                var condition = player.ConditionState;
                condition.ChangeState(condition.CurrentState == CharacterStates.CharacterConditions.Paused
                    ? condition.PreviousState : CharacterStates.CharacterConditions.Paused);
            }
        }
    }

    public class CheckPoint : MonoBehaviour
    {
        /// <summary>Puts the character here, alive again.</summary>
        public virtual void SpawnPlayer(Character player)
        {
            // This stub only moves the character and sets it Normal, unlike the kit's CheckPoint,
            // which respawns through the Character and tells its respawn listeners.
            player.transform.position = transform.position;
            player.ConditionState.ChangeState(CharacterStates.CharacterConditions.Normal);
        }
    }

    public class CharacterStates
    {
        public enum MovementStates { Null, Idle }
        public enum CharacterConditions { Normal, Paused, Dead }
    }

    public class Character : MonoBehaviour
    {
        public MMStateMachine<CharacterStates.MovementStates> MovementState;
        public MMStateMachine<CharacterStates.CharacterConditions> ConditionState;
        public Animator _animator;
        public List<string> _animatorParameters;

        protected virtual void Awake()
        {
            MovementState = new MMStateMachine<CharacterStates.MovementStates>();
            ConditionState = new MMStateMachine<CharacterStates.CharacterConditions>();
            MovementState.ChangeState(CharacterStates.MovementStates.Idle);
            _animator = GetComponent<Animator>();
            _animatorParameters = new List<string>();
        }
    }

    public class CharacterAbility : MonoBehaviour
    {
        protected Character _character;
        protected MMStateMachine<CharacterStates.CharacterConditions> _condition;
        protected Animator _animator;

        protected virtual void Start()
        {
            _character = GetComponent<Character>();
            _condition = _character.ConditionState;
            _animator = _character._animator;
            InitializeAnimatorParameters();
        }

        protected virtual void InitializeAnimatorParameters() { }

        protected virtual void RegisterAnimatorParameter(string parameterName, AnimatorControllerParameterType parameterType) =>
            _character._animatorParameters.Add(parameterName);

        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
    }

    public class CharacterHorizontalMovement : MonoBehaviour
    {
        public float MovementSpeed;
    }

    public class CorgiController : MonoBehaviour { }

    public class Projectile : MonoBehaviour
    {
        public Vector3 Direction;
    }

    public class ProjectileWeapon : MonoBehaviour { }

    public class CameraController : MonoBehaviour { }

    /// <summary>When a player Character touches it, Pick() runs, then the item goes.</summary>
    public class PickableItem : MonoBehaviour
    {
        protected virtual void OnTriggerEnter2D(Collider2D collider)
        {
            if (collider.GetComponent<Character>() == null || collider.tag != "Player") return;
            Pick();
            Destroy(gameObject);
        }

        protected virtual void Pick() { }
    }

    public class BonusBlock : MonoBehaviour
    {
        public int NumberOfAllowedHits = 3;
        protected int _numberOfHitsLeft;
        protected bool _hit;

        public virtual void Start()
        {
            _numberOfHitsLeft = NumberOfAllowedHits;
        }

        public virtual void OnTriggerEnter2D(Collider2D collider) { }

        /// <summary>The hit ends.</summary>
        public virtual void OnTriggerExit2D(Collider2D collider)
        {
            _hit = false;
        }

        public virtual void OnPlayerRespawn(CheckPoint checkpoint, Character player)
        {
            _numberOfHitsLeft = NumberOfAllowedHits;
        }
    }

    public class SoundManager : PersistentSingleton<SoundManager>
    {
        public bool SfxOn = true;

        /// <summary>Plays the clip through a temporary AudioSource at that position; silent when sound effects are off.</summary>
        public virtual AudioSource PlaySound(AudioClip sfx, Vector3 location)
        {
            if (!SfxOn) return null;
            var temporary = new GameObject("TempAudio");
            temporary.transform.position = location;
            var source = temporary.AddComponent<AudioSource>();
            source.clip = sfx;
            source.Play();
            // Destroy with no delay removes the temporary object at the end of the frame in this
            // stub, unlike the kit, which keeps it for the clip's length.
            Destroy(temporary);
            return source;
        }
    }

    public class GUIManager : Singleton<GUIManager>
    {
        public Text PointsText;
    }

    public static class LoadingSceneManager
    {
        /// <summary>
        /// This stub loads the target scene at once, unlike the kit, which goes through its loading
        /// screen first.
        /// </summary>
        public static void LoadScene(string sceneToLoad) => SceneManager.LoadScene(sceneToLoad);
    }
}
