using UnityEngine;

/// <summary>
/// Empty placeholder component for a generated name list.
/// </summary>
public class MapNameEnumGenerated : MonoBehaviour
{
    public MapNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
