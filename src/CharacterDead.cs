/*
 * Character ability that listens for the engine's PlayerDeath event while enabled. On that event
 * it sets a "Deading" animator bool from whether this character's condition is Dead, and it clears
 * the movement state of a dead character. StopAnimation sets the bool back to false; the game
 * manager calls it on revive.
 */
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using UnityEngine;

public class CharacterDead : CharacterAbility, MMEventListener<CorgiEngineEvent>
{
    protected override void InitializeAnimatorParameters()
    {
        RegisterAnimatorParameter("Deading", AnimatorControllerParameterType.Bool);
    }
    public void OnMMEvent(CorgiEngineEvent engineEvent)
    {
        switch (engineEvent.EventType)
        {
            case CorgiEngineEventTypes.PlayerDeath:
                // Only a character already marked Dead is moved to the Null movement state; any
                // other character keeps its state and gets false for "Deading".
                if (_condition.CurrentState == CharacterStates.CharacterConditions.Dead)
                    _character.MovementState.ChangeState(CharacterStates.MovementStates.Null);
                MMAnimator.UpdateAnimatorBool(this._animator, "Deading", _condition.CurrentState == CharacterStates.CharacterConditions.Dead, _character._animatorParameters);
                break;
        }
    }
    /// <summary>
    /// These overrides replace the base OnEnable/OnDisable without calling them.
    /// </summary>
    protected override void OnEnable()
    {
        MMEventManager.AddListener(this);
    }
    protected override void OnDisable()
    {
        MMEventManager.RemoveListener(this);
    }

    public void StopAnimation()
    {
        MMAnimator.UpdateAnimatorBool(this._animator, "Deading", false, _character._animatorParameters);
    }
}
