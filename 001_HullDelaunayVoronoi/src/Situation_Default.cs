using UnityEngine;

/// <summary>
/// Situation with no behaviour of its own beyond the base class.
/// </summary>
public class Situation_Default : Situation
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
