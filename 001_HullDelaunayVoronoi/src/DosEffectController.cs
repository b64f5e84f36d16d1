/*
 * Controls one character's effects. Thruster, heal, dark-matter, immune and util particle systems
 * already on the character are started and stopped, and gun, cannon and spark effects are
 * instantiated from prefabs at origin objects. Spawn and Kill methods come in pairs that play and
 * stop the same system. The heal pair also switches off the particleAttractorMove component on the
 * heal object, so those particles are not pulled toward its target. No field changes at runtime,
 * so the calls need no fixed order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DosEffectController : MonoBehaviour
{
    public ParticleSystem Thruster_Front_R;
    public ParticleSystem Thruster_Front_L;
    public ParticleSystem Thruster_Rear_R;
    public ParticleSystem Thruster_Rear_L;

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

    /// <summary>
    /// Only i == 0 stops both front thrusters. Any other value, negative ones included, plays them:
    /// i = 1 plays and i = 0 stops. ThrusterParticle_Rear follows the same rule.
    /// </summary>
    public void ThrusterParticle_Front(int i)
    {
        if (i == 0)
        {
            Thruster_Front_L.Stop();
            Thruster_Front_R.Stop();
        }
        else
        {
            Thruster_Front_L.Play();
            Thruster_Front_R.Play();

        }
    }
    public void ThrusterParticle_Rear(int i)
    {
        if (i == 0)
        {
            Thruster_Rear_R.Stop();
            Thruster_Rear_L.Stop();
        }
        else
        {
            Thruster_Rear_R.Play();
            Thruster_Rear_L.Play();
        }
    }

    public void SpawnGunMuzzle()
    {
        // The flash is created at the origin's world pose and then moved under this object.
        // Setting the parent keeps that world pose, so the flash follows the whole character
        // rather than the gun.
        GameObject newparticle = Instantiate(GunMuzzlePrefab, GunMuzzleOrigin.transform.position, GunMuzzleOrigin.transform.rotation, GunMuzzleOrigin.transform);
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
        // Unlike the muzzle flashes, the spark stays under its origin and follows it.
        newparticle.transform.parent = SparkOrigin.transform;
    }

    public void SpawnHealParticle()
    {
        // The attractor is switched off before playing, and nothing in this class turns it back
        // on.
        HealParticle.GetComponent<particleAttractorMove>().enabled = false;
        HealParticle.GetComponent<ParticleSystem>().Play();
    }
    public void KillHealParticle()
    {
        // StartCoroutine runs the body up to its first yield at once, so Stop takes effect during
        // this call.
        StartCoroutine(KillHealParticleCoroutine());
    }

    private IEnumerator KillHealParticleCoroutine()
    {
        HealParticle.GetComponent<ParticleSystem>().Stop();
        yield return null;
    }

    public void SpawnDarkMatterParticle()
    {
        // Both sides start together, and KillDarkMatterParticle stops the same pair.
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
