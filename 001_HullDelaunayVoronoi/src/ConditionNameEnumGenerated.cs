/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class ConditionNameEnumGenerated : MonoBehaviour
{
    public ConditionNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
