using UnityEngine;

/// <summary>
/// Counterpart hook that sets Sword_Number back to 1 on state exit.
/// </summary>
public class Test2 : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetInteger("Sword_Number", 1);
    }
}
