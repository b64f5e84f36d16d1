using UnityEngine;

/// <summary>
/// Spawns dirt at DirtOrigin from an animation event.
/// </summary>
public class MoraeEffectController : MonoBehaviour
{
    public GameObject DirtOrigin;
    public GameObject DirtPrefab;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SpawnDirt()
    {
        GameObject newparticle = Instantiate(DirtPrefab, DirtOrigin.transform.position, DirtOrigin.transform.rotation, DirtOrigin.transform);
        // Moved under this object with world pose kept, so it follows the character.
        newparticle.transform.parent = this.transform;
    }
}
