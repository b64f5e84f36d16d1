/*
 * Controls one character's effects. A spark is instantiated from a prefab at its origin, while
 * heal, immune, util and a left and right pair of dark-matter systems are played and stopped in
 * Spawn/Kill pairs. The heal object's particleAttractorMove is switched off in Start and again on
 * every heal spawn, so heal particles are not drawn to a target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScorpionEffectController : MonoBehaviour
{
    public GameObject SparkOrigin;
    public GameObject SparkPrefab;

    public GameObject HealParticle;
    public GameObject DarkmatterParticleL;
    public GameObject DarkmatterParticleR;
    public GameObject ImmuneParticle;
    public GameObject UtilParticle;

    // Start is called before the first frame update
    void Start()
    {
        // Disabling the attractor here keeps it off from the first frame onward.
        HealParticle.GetComponent<particleAttractorMove>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SpawnSpark()
    {
        GameObject newparticle = Instantiate(SparkPrefab, SparkOrigin.transform.position, SparkOrigin.transform.rotation, SparkOrigin.transform);
        // The spark stays under its origin and follows it.
        newparticle.transform.parent = SparkOrigin.transform;
    }

    public void SpawnHealParticle()
    {
        HealParticle.GetComponent<particleAttractorMove>().enabled = false;
        HealParticle.GetComponent<ParticleSystem>().Play();
    }

    public void KillHealParticle()
    {
        // The coroutine stops the heal system synchronously when it is started; its yield only
        // delays the end of the coroutine.
        StartCoroutine(KillHealParticleCoroutine());
    }

    private IEnumerator KillHealParticleCoroutine()
    {
        HealParticle.GetComponent<ParticleSystem>().Stop();
        yield return null;
    }

    /// <summary>
    /// These are named SpawnDarkParticle and KillDarkParticle here, and they drive both dark-matter
    /// sides together.
    /// </summary>
    public void SpawnDarkParticle()
    {
        DarkmatterParticleL.GetComponent<ParticleSystem>().Play();
        DarkmatterParticleR.GetComponent<ParticleSystem>().Play();
    }
    public void KillDarkParticle()
    {
        DarkmatterParticleL.GetComponent<ParticleSystem>().Stop();
        DarkmatterParticleR.GetComponent<ParticleSystem>().Stop();
    }

    public void SpawnImmuneParticle()
    {
        ImmuneParticle.GetComponent<ParticleSystem>().Play();
    }
    public void KillImmuneParticle()
    {
        ImmuneParticle.GetComponent<ParticleSystem>().Stop();
    }

    public void SpawnUtilParticle()
    {
        UtilParticle.GetComponent<ParticleSystem>().Play();
    }

}
