/*
 * Passes animation events on to the scene's card pack, so odd events act only for odd card counts
 * and even events only for even counts, each handing ShowPack its value minus one.
 */
using UnityEngine;

public class CardPack_AnimHelper : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public void AnimationEvent_OddNumber(int i)
    {
        if (GameSceneManager.instance.cardPack.IsEven()) return;
        GameSceneManager.instance.cardPack.ShowPack(i - 1);
    }

    public void AnimationEvent_EvenNumber(int i)
    {
        if (!GameSceneManager.instance.cardPack.IsEven()) return;
        GameSceneManager.instance.cardPack.ShowPack(i - 1);
    }
}
