/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class Card_OriginalNameEnumGenerated : MonoBehaviour
{
    public Card_OriginalNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
