/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class BGMNameEnumGenerated : MonoBehaviour
{
    public BGMNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
