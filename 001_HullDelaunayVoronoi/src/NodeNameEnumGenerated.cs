/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class NodeNameEnumGenerated : MonoBehaviour
{
    public NodeNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
