/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class EnvironmentNameEnumGenerated : MonoBehaviour
{
    public EnvironmentNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
