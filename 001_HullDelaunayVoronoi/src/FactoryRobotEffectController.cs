/*
 * Controls one character's effects. Gun, cannon, steam and spark effects are instantiated from
 * prefabs at origin objects. Heal, dark-matter and immune systems already on the character are
 * played and stopped in Spawn/Kill pairs. This controller does not touch any particleAttractorMove
 * component, and it stops the heal system with a direct call. No field changes at runtime.
 */
using UnityEngine;

public class FactoryRobotEffectController : MonoBehaviour
{
    public GameObject GunMuzzleOrigin;
    public GameObject GunMuzzlePrefab;

    public GameObject CannonMuzzleOrigin;
    public GameObject CannonMuzzlePrefab;

    public GameObject SteamOrigin;
    public GameObject SteamPrefab;

    public GameObject SparkOrigin;
    public GameObject SparkPrefab;

    public GameObject HealParticle;
    public GameObject DarkMatterParticle;
    public GameObject ImmuneParticle;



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
        // After reparenting, the flash keeps its spawn world pose but follows the character root,
        // not the muzzle origin.
        newparticle.transform.parent = this.transform;
    }
    public void SpawnCannonMuzzle()
    {
        GameObject newparticle = Instantiate(CannonMuzzlePrefab, CannonMuzzleOrigin.transform.position, CannonMuzzleOrigin.transform.rotation, CannonMuzzleOrigin.transform);
        newparticle.transform.parent = this.transform;
    }
    /// <summary>
    /// The steam stays under its origin and follows it.
    /// </summary>
    public void SpawnSteam()
    {
        GameObject newparticle = Instantiate(SteamPrefab, SteamOrigin.transform.position, SteamOrigin.transform.rotation, SteamOrigin.transform);
        newparticle.transform.parent = SteamOrigin.transform;
        // Zeroing the local position pins the steam exactly to the origin's pivot, whatever offset
        // the parenting left behind.
        newparticle.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    public void SpawnSpark()
    {
        GameObject newparticle = Instantiate(SparkPrefab, SparkOrigin.transform.position, SparkOrigin.transform.rotation, SparkOrigin.transform);
        newparticle.transform.parent = SparkOrigin.transform;
    }

    public void SpawnHealParticle()
    {
        HealParticle.GetComponent<ParticleSystem>().Play();
    }
    public void KillHealParticle()
    {
        // Stops the heal system directly rather than through a coroutine.
        HealParticle.GetComponent<ParticleSystem>().Stop();
    }

    public void SpawnDarkMatterParticle()
    {
        DarkMatterParticle.GetComponent<ParticleSystem>().Play();
    }
    /// <summary>
    /// Stops the system that SpawnDarkMatterParticle starts. Callers must use this exact spelling,
    /// with its capital A.
    /// </summary>
    public void KillDarkMAtterParticle()
    {
        DarkMatterParticle.GetComponent<ParticleSystem>().Stop();
    }

    public void SpawnImmuneParticle()
    {
        ImmuneParticle.GetComponent<ParticleSystem>().Play();
    }
    public void KillImmuneParticle()
    {
        ImmuneParticle.GetComponent<ParticleSystem>().Stop();
    }
}
