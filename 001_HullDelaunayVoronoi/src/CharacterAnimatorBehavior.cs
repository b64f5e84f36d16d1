using UnityEngine;

/// <summary>
/// On entering the state, switches stage effects back to normal speed; the fields and counter are
/// not read here.
/// </summary>
public class CharacterAnimatorBehavior : StateMachineBehaviour
{
    public float SlowMoTime;
    public int SlowMoFrame;

    int i;

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The animated object must carry CharacterSlowEffectConroller or this throws.
        animator.gameObject.GetComponent<CharacterSlowEffectConroller>().NormalSpeed();
    }
        // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
        override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
        
    }

}
