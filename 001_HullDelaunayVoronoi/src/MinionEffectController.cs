/*
 * Spawns a character's sword spark, gun and cannon muzzle effects, and a hologram, each from a
 * prefab at an origin object. The hologram is the only effect this class keeps a reference to, so
 * it can later be destroyed. For that reason SpawnHologram must run before DestroyHologram.
 */
using UnityEngine;

public class MinionEffectController : MonoBehaviour
{
    public GameObject SwordSparkOrigin;
    public GameObject SwordSparkPrefab;

    public GameObject HologramOrigin;
    public GameObject HologramPrefab;
    /// <summary>
    /// Holds only the most recent hologram. Each SpawnHologram call overwrites the reference, so
    /// DestroyHologram removes just the latest hologram and any earlier ones remain.
    /// </summary>
    GameObject newHologram;

    public GameObject GunMuzzleOrigin;
    public GameObject GunMuzzlePrefab;

    public GameObject CannonMuzzleOrigin;
    public GameObject CannonMuzzlePrefab;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SpawnHologram()
    {
        newHologram = Instantiate(HologramPrefab, HologramOrigin.transform.position, HologramOrigin.transform.rotation, HologramOrigin.transform);
        // The hologram stays under its origin and moves with it.
        newHologram.transform.parent = HologramOrigin.transform;
    }
    public void DestroyHologram()
    {
        Destroy(newHologram);
    }

    public void SpawnGunMuzzle()
    {
        GameObject newparticle = Instantiate(GunMuzzlePrefab, GunMuzzleOrigin.transform.position, GunMuzzleOrigin.transform.rotation, GunMuzzleOrigin.transform);
        newparticle.transform.parent = this.transform;
    }
    public void SpawnCannonMuzzle()
    {
        GameObject newparticle = Instantiate(CannonMuzzlePrefab, CannonMuzzleOrigin.transform.position, CannonMuzzleOrigin.transform.rotation, CannonMuzzleOrigin.transform);
        newparticle.transform.parent = this.transform;
    }

    public void SpawnSwordSpark()
    {
        GameObject newparticle = Instantiate(SwordSparkPrefab, SwordSparkOrigin.transform.position, SwordSparkOrigin.transform.rotation, SwordSparkOrigin.transform);
        // The spark ends up under this object, keeping its spawn world pose.
        newparticle.transform.parent = this.transform;
    }
}
