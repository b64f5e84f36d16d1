/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class CutsceneNameEnumGenerated : MonoBehaviour
{
    public CutsceneNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
