/*
 * Controls one character's effects. Gun, cannon and spark effects are instantiated from prefabs at
 * origin objects. Persistent heal, immune and util systems, plus a left and right pair of
 * dark-matter systems, are started and stopped in Spawn/Kill pairs. The heal object's
 * particleAttractorMove is switched off in Start and again on every SpawnHealParticle, so heal
 * particles are not pulled toward a target. No state changes between calls, so the calls need no
 * fixed order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EinsEffectController : MonoBehaviour
{
    public GameObject GunMuzzleOrigin;
    public GameObject GunMuzzlePrefab;

    public GameObject CannonMuzzleOrigin;
    public GameObject CannonMuzzlePrefab;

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
        // Turning the attractor off here keeps it off from scene start, not only after the first
        // heal spawn.
        HealParticle.GetComponent<particleAttractorMove>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SpawnGunMuzzle()
    {
        GameObject newparticle = Instantiate(GunMuzzlePrefab, GunMuzzleOrigin.transform.position, GunMuzzleOrigin.transform.rotation, GunMuzzleOrigin.transform);
        // The parent setter keeps the world pose from Instantiate, so the flash appears at the
        // muzzle but afterwards moves with this object.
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
        // The coroutine's Stop runs synchronously when it is started, so the heal system stops
        // during this call.
        StartCoroutine(KillHealParticleCoroutine());
    }

    private IEnumerator KillHealParticleCoroutine()
    {
        HealParticle.GetComponent<ParticleSystem>().Stop();
        yield return null;
    }

    public void SpawnDarkMatterParticle()
    {
        // The two sides always start and stop together.
        DarkmatterParticleL.GetComponent<ParticleSystem>().Play();
        DarkmatterParticleR.GetComponent<ParticleSystem>().Play();
    }

    public void KillDarkMatterParticle()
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
