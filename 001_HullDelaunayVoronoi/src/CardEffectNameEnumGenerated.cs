/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class CardEffectNameEnumGenerated : MonoBehaviour
{
    public CardEffectNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
