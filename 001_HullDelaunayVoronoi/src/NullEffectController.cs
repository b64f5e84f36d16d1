/*
 * Controls one character's effects. Gun, cannon and spark effects are instantiated from prefabs at
 * origin objects. Persistent heal, immune and util systems, plus a left and right dark-matter
 * pair, are played and stopped in Spawn/Kill pairs. The heal object's particleAttractorMove is
 * switched off only when SpawnHealParticle runs, not at Start, so until then whatever state the
 * scene set is kept. No field changes at runtime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NullEffectController : MonoBehaviour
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
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SpawnGunMuzzle()
    {
        GameObject newparticle = Instantiate(GunMuzzlePrefab, GunMuzzleOrigin.transform.position, GunMuzzleOrigin.transform.rotation, GunMuzzleOrigin.transform);
        // The parent setter keeps the world pose from Instantiate, so the flash spawns at the
        // muzzle but then follows this object.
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
        // The spark stays under its origin and tracks it.
        newparticle.transform.parent = SparkOrigin.transform;
    }

    public void SpawnHealParticle()
    {
        // The attractor is switched off before playing, and nothing in this class re-enables it.
        HealParticle.GetComponent<particleAttractorMove>().enabled = false;
        HealParticle.GetComponent<ParticleSystem>().Play();
    }

    public void KillHealParticle()
    {
        // StartCoroutine runs the body to its first yield at once, so Stop happens within this
        // call.
        StartCoroutine(KillHealParticleCoroutine());
    }

    private IEnumerator KillHealParticleCoroutine()
    {
        HealParticle.GetComponent<ParticleSystem>().Stop();
        yield return null;
    }

    public void SpawnDarkMatterParticle()
    {
        DarkmatterParticleL.GetComponent<ParticleSystem>().Play();
        // Both dark-matter sides start together, and KillDarkMatterParticle stops the same pair.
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
