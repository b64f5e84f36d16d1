using UnityEngine;

public class SelfDestruct : MonoBehaviour
{
    public float selfdestruct_in = 4.0f;

    // Start is called before the first frame update
    void Start()
    {
        // deadtime assign
        if (selfdestruct_in != 0)
        {
            Destroy(this.gameObject, selfdestruct_in);
        }
    }
}
