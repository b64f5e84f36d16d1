/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class Condition_CardTagNameEnumGenerated : MonoBehaviour
{
    public Condition_CardTagNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
