/*
 * Destroys its object DestroyTime seconds after Start, or, when isContinuous is set, only
 * DestroyTime seconds after Stop is called. Before that wait begins, Stop can fire an animator
 * trigger and stop every child particle system, so the effect winds down while it waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyTimerNew : MonoBehaviour
{
    [Header("--Continous Effect")]
    public bool isContinuous;

    [Header("--Destroy Time(Minimum 5sec)")]
    public float DestroyTime;

    [Header("--Advanced Settings")]
    public bool AnimationOnStop;
    public string TriggerName;

    [Header("--Simply Stop All Particles on Stop")]
    public bool StopParticlesOnStop;


    // Start is called before the first frame update
    void Start()
    {
        if (isContinuous == false)
        {
            StartCoroutine(DestroyAfter(DestroyTime));
        }
        else
        {
            // do nothing
        }
    }

    public void Stop()
    {
        if (AnimationOnStop)
        {
            this.gameObject.GetComponent<Animator>().SetTrigger(TriggerName);
        }

        if (StopParticlesOnStop)
        {
            ParticleSystem[] particles = gameObject.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem particle in particles)
            {
                particle.Stop();
            }
        }

        // Calling Stop on a non-continuous object starts a second timer, and whichever timer
        // finishes first destroys the object.
        StartCoroutine(DestroyAfter(DestroyTime));
    }

    IEnumerator DestroyAfter(float dt)
    {
        yield return new WaitForSeconds(dt);
        Destroy(this.gameObject);
    }
}
