using UnityEngine;

/// <summary>
/// Sets a named Animator integer on state entry, configured per state in the inspector.
/// </summary>
public class CharacterAnimatorVarChangeBehaviour : StateMachineBehaviour
{
    public string IntegerName;
    public int IntegerNumber;

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // An unknown name leaves the Animator unchanged.
        animator.SetInteger(IntegerName, IntegerNumber);
    }
}
