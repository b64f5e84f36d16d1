// Supplies the component on effect prefabs (CharacterInfo.effectInfoList), which the repository lacks.
using UnityEngine;

/// <summary>
/// Marks a spawned effect. index is the N of the prefab name Effect_N_Name, one below its
/// EffectNameEnum value; nothing sets it, so Awake reads it from the object's name, which runs
/// inside Instantiate before CharacterInfo looks at it.
/// </summary>
public class EffectInfo : MonoBehaviour
{
    public int index = -1;
    public bool isDestroyNow;
    public CharacterInfo owner;

    public Animator anim;
    public float destroyTime = 1f;

    void Awake()
    {
        // "Effect_3_BarrierNormal(Clone)" gives 3. A name without a number leaves -1.
        string[] pieces = gameObject.name.Split('_');
        int number;
        if (pieces.Length > 1 && int.TryParse(pieces[1], out number))
            index = number;

        if (anim == null)
            anim = GetComponentInChildren<Animator>();
    }

    /// <summary>
    /// Starts the end of the effect: the "End" trigger, then the object is destroyed destroyTime
    /// seconds later. isDestroyNow is set at once, so the effect no longer blocks a new copy and is
    /// not slowed. CharacterInfo keeps its entries after that and may call this again, so later
    /// calls do nothing.
    /// </summary>
    public void SetTrigger()
    {
        if (isDestroyNow)
            return;

        isDestroyNow = true;
        if (anim != null)
            anim.SetTrigger("End");
        Destroy(gameObject, destroyTime);
    }

    /// <summary>
    /// CharacterInfo.DestroyEffects removes effects with their folder, not through SetTrigger;
    /// marking them here keeps their stale entries from blocking new copies.
    /// </summary>
    void OnDestroy()
    {
        isDestroyNow = true;
    }
}
