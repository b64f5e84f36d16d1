/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class Passive_Slot : MonoBehaviour
{
    public Passive_Slot()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
