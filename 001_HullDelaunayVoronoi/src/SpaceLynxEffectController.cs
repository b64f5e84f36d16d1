/*
 * Controls one character's effects. Shout and sword-spark effects are instantiated from prefabs at
 * origin objects, while heal, immune and util systems on the character are played and stopped. The
 * heal spawn switches off the heal object's particleAttractorMove each time. No field changes at
 * runtime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpaceLynxEffectController : MonoBehaviour
{
    public GameObject ShoutOrigin;
    public GameObject ShoutPrefab;

    public GameObject SwordSparkOrigin;
    public GameObject SwordSparkPrefab;

    public GameObject HealParticle;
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

    public void SpawnShout()
    {
        GameObject newparticle = Instantiate(ShoutPrefab, ShoutOrigin.transform.position, ShoutOrigin.transform.rotation, ShoutOrigin.transform);
        // The shout stays under its origin and moves with it.
        newparticle.transform.parent = ShoutOrigin.transform;
    }

    public void SpawnSwordSpark()
    {
        GameObject newparticle = Instantiate(SwordSparkPrefab, SwordSparkOrigin.transform.position, SwordSparkOrigin.transform.rotation, SwordSparkOrigin.transform);
        // The spark is moved under this object and keeps its spawn world pose, so it follows the
        // character rather than the sword.
        newparticle.transform.parent = this.transform;
    }

    public void SpawnHealParticle()
    {
        // The attractor is switched off before playing, and this class never turns it back on.
        HealParticle.GetComponent<particleAttractorMove>().enabled = false;
        HealParticle.GetComponent<ParticleSystem>().Play();
    }

    public void KillHealParticle()
    {
        // Stop runs during this call, because StartCoroutine executes the body up to its yield.
        StartCoroutine(KillHealParticleCoroutine());
    }

    private IEnumerator KillHealParticleCoroutine()
    {
        HealParticle.GetComponent<ParticleSystem>().Stop();
        yield return null;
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

    /// <summary>
    /// Does nothing, because this character has no dark-matter particle field.
    /// </summary>
    public void KillDarkMatterParticle() { }
}
