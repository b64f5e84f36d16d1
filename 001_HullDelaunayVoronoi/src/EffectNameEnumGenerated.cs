/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class EffectNameEnumGenerated : MonoBehaviour
{
    public EffectNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
