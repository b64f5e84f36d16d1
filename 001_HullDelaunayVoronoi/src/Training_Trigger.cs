/*
 * Base class for stage hooks: four empty virtual Work methods; a subclass overrides only those it
 * uses.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Training_Trigger : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public virtual void Work1()
    {

    }

    public virtual void Work2()
    {

    }

    public virtual void Work3()
    {

    }

    public virtual void Work4()
    {

    }
}
