/*
 * Plays a unit's visual effects on request. Muzzle and spark prefabs are instantiated at their
 * origin objects, while the heal, dark matter, immune and util effects are existing particle
 * systems that get played and stopped. The heal and dark matter objects carry a
 * particleAttractorMove component, which is switched off each time they start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThothEffectController : MonoBehaviour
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
        // The spawn methods disable this component again each time they play, and no method in
        // this class enables it.
        HealParticle.GetComponent<particleAttractorMove>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SpawnGunMuzzle()
    {
        // Instantiated under the origin to take its pose, then reparented to this object while
        // keeping its world pose, so it no longer follows the origin.
        GameObject newObj = GameObject.Instantiate(GunMuzzlePrefab, GunMuzzleOrigin.transform.position, GunMuzzleOrigin.transform.rotation, GunMuzzleOrigin.transform);
        newObj.transform.parent = this.transform;
    }

    public void SpawnCannonMuzzle()
    {
        GameObject newObj = GameObject.Instantiate(CannonMuzzlePrefab, CannonMuzzleOrigin.transform.position, CannonMuzzleOrigin.transform.rotation, CannonMuzzleOrigin.transform);
        newObj.transform.parent = this.transform;
    }

    public void SpawnSpark()
    {
        GameObject newObj = GameObject.Instantiate(SparkPrefab, SparkOrigin.transform.position, SparkOrigin.transform.rotation, SparkOrigin.transform);
        // Unlike the muzzles, the spark stays parented to its origin and moves with it; this line
        // repeats the parent that Instantiate already set.
        newObj.transform.parent = SparkOrigin.transform;
    }


    // Heal---------------------------------
    public void SpawnHealParticle()
    {
        HealParticle.GetComponent<particleAttractorMove>().enabled = false;
        HealParticle.GetComponent<ParticleSystem>().Play();
    }

    // KillParticle after Stop
    public void KillHealParticle()
    {
        // The coroutine only stops the system and yields one frame; Stop lets the particles
        // already emitted finish instead of clearing them.
        StartCoroutine(KillHealParticleCoroutine());
    }

    IEnumerator KillHealParticleCoroutine()
    {
        HealParticle.GetComponent<ParticleSystem>().Stop();
        yield return null;
    }

    // Dark Matter---------------------------------
    public void SpawnDarkMatterParitlce()
    {
        DarkmatterParticle.GetComponent<particleAttractorMove>().enabled = false;
        DarkmatterParticle.GetComponent<ParticleSystem>().Play();
        // Dark matter also starts the immune effect, and KillDarkMatterParticle stops both, so the
        // separate immune calls act on this same system.
        ImmuneParticle.GetComponent<ParticleSystem>().Play();
    }

    // KillParticle after Stop
    public void KillDarkMatterParticle()
    {
        StartCoroutine(KillDarkMatterParticleCoroutine());
    }

    IEnumerator KillDarkMatterParticleCoroutine()
    {
        DarkmatterParticle.GetComponent<ParticleSystem>().Stop();
        ImmuneParticle.GetComponent<ParticleSystem>().Stop();
        yield return null;
    }

    // Immune---------------------------------
    public void SpawnImmuneParticle()
    {
        ImmuneParticle.GetComponent<ParticleSystem>().Play();
    }

    public void KillImmuneParticle()
    {
        ImmuneParticle.GetComponent<ParticleSystem>().Stop();
    }

    // Util---------------------------------
    public void SpawnUtilParticle()
    {
        UtilParticle.GetComponent<ParticleSystem>().Play();
    }
}
