using UnityEngine;

/// <summary>
/// Animator state hook that sets Sword_Number to 2 when the state is left.
/// </summary>
public class Test : StateMachineBehaviour
{
    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The parameter name must match the Animator exactly or the value is not applied.
        animator.SetInteger("Sword_Number", 2);
    }
}
