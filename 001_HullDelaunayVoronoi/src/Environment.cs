using System;
using UnityEngine;

/// <summary>
/// Base for battle environment modifiers; subclasses override only the hooks they need.
/// </summary>
public class Environment : MonoBehaviour
{
    public GameObject nodeEffect;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual void StartWork()
    {
        
    }

    public virtual void StartWork_Transform()
    {

    }

    public virtual void EndWork()
    {
    }

}
