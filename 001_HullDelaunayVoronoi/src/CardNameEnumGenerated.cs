/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class CardNameEnumGenerated : MonoBehaviour
{
    public CardNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
