using UnityEngine;

/// <summary>
/// Switches stage speed, but only while a battle is running.
/// </summary>
public class CharacterSlowEffectConroller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
        
    }
       
    // Update is called once per frame
    void Update()
    {
        
    }

    public void SlowSpeed()
    {
        // Outside battle the call does nothing, so effects keep their current speed.
        if (!GameSceneManager.instance.isBattleNow)
            return;

        StageSlowEffectController.instance.SetChildrenSpeed(true);
    }

    public void NormalSpeed()
    {
        if (!GameSceneManager.instance.isBattleNow)
            return;

        // False restores normal speed on the stage's children.
        StageSlowEffectController.instance.SetChildrenSpeed(false);
    }
}
