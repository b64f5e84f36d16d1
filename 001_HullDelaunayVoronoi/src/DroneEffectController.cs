/*
 * Controls one character's effects. Gun, cannon and spark effects are instantiated from prefabs at
 * origin objects, while persistent heal, dark-matter, immune and util particle systems are started
 * and stopped in Spawn/Kill pairs. Start and SpawnHealParticle both switch off the
 * particleAttractorMove on the heal object, so heal particles are emitted without being drawn to a
 * target. No field changes at runtime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DroneEffectController : MonoBehaviour
{
    public GameObject GunMuzzleOrigin;
    public GameObject GunMuzzlePrefab;

    public GameObject CannonMuzzleOrigin;
    public GameObject CannonMuzzlePrefab;


    public GameObject SparkOrigin;
    public GameObject SparkPrefab;

    public GameObject HealParticle;
    public GameObject DarkmatterParticle;
    public GameObject ImmuneParticle;
    public GameObject UtilParticle;

    // Start is called before the first frame update
    void Start()
    {
        // Disabling the attractor here means it is already off before the first SpawnHealParticle
        // call.
        HealParticle.GetComponent<particleAttractorMove>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SpawnGunMuzzle()
    {
        GameObject newparticle = Instantiate(GunMuzzlePrefab, GunMuzzleOrigin.transform.position, GunMuzzleOrigin.transform.rotation, GunMuzzleOrigin.transform);
        // The flash keeps its spawn world pose after reparenting, but it is then tied to the
        // character root instead of the muzzle origin.
        newparticle.transform.parent = this.transform;
    }
    public void SpawnCannonMuzzle()
    {
        GameObject newparticle = Instantiate(CannonMuzzlePrefab, CannonMuzzleOrigin.transform.position, CannonMuzzleOrigin.transform.rotation, CannonMuzzleOrigin.transform);
        newparticle.transform.parent = this.transform;
    }

    public void SpawnSpark()
    {
        GameObject newparticle = Instantiate(SparkPrefab, SparkOrigin.transform.position, SparkOrigin.transform.rotation, SparkOrigin.transform);
        // The spark is kept under its origin, so it follows that point.
        newparticle.transform.parent = SparkOrigin.transform;
    }
    public void SpawnHealParticle()
    {
        HealParticle.GetComponent<particleAttractorMove>().enabled = false;
        HealParticle.GetComponent<ParticleSystem>().Play();
    }

    public void KillHealParticle()
    {
        // StartCoroutine runs the coroutine up to its yield immediately, so the heal system stops
        // within this call. The coroutine itself ends one frame later.
        StartCoroutine(KillHealParticleCoroutine());
    }
    private IEnumerator KillHealParticleCoroutine()
    {
        HealParticle.GetComponent<ParticleSystem>().Stop();
        yield return null;
    }

    public void SpawnDarkMatterParticle()
    {
        // This controller drives a single dark-matter system, not a left and right pair.
        DarkmatterParticle.GetComponent<ParticleSystem>().Play();
    }

    public void KillDarkMatterParticle()
    {
        DarkmatterParticle.GetComponent<ParticleSystem>().Stop();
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
