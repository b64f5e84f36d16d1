using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Keeps this object when a new scene loads.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
