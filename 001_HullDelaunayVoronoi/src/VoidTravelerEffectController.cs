using UnityEngine;

/// <summary>
/// Holds a VPlayer reference set in the inspector and has no behaviour.
/// </summary>
public class VoidTravelerEffectController : MonoBehaviour
{
    public GameObject VPlayer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
