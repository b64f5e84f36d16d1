/*
 * Drives one character's visual effects in two ways: the paired left and right burst systems
 * already placed on the character are replayed, while hand sparks and gun-muzzle flashes are
 * created fresh from prefabs at origin objects. No field changes at runtime, so the methods can be
 * called in any order and any number of times. Each spawn call adds another instance, and no
 * method here removes it.
 */
using UnityEngine;

public class DogbotEffectController : MonoBehaviour
{
    public ParticleSystem ElectricBurst_L;
    public ParticleSystem DustBurst_L;
    public ParticleSystem ElectricBurst_R;
    public ParticleSystem DustBurst_R;

    public GameObject Origin_HandSpark_L;
    public GameObject Origin_HandSpark_R;
    public GameObject HandSparkPrefab;

    public GameObject Origin_GunMuzzle_L;
    public GameObject Origin_GunMuzzle_R;
    public GameObject GunMuzzlePrefab;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Replays the electric and dust systems of the left side together; SpawnElectricBurst_R does
    /// the same for the right side.
    /// </summary>
    public void SpawnElectricBurst_L()
    {
        ElectricBurst_L.Play();
        DustBurst_L.Play();
    }
    public void SpawnElectricBurst_R()
    {
        ElectricBurst_R.Play();
        DustBurst_R.Play();
    }

    public void SpawnHandSparkL()
    {
        // Instantiate places the spark at the origin's world position and rotation under the
        // origin, so it keeps following the hand as the hand moves.
        GameObject newparticle = Instantiate(HandSparkPrefab, Origin_HandSpark_L.transform.position, Origin_HandSpark_L.transform.rotation, Origin_HandSpark_L.transform);
        newparticle.transform.parent = Origin_HandSpark_L.transform;
    }

    public void SpawnHandSparkR()
    {
        GameObject newparticle = Instantiate(HandSparkPrefab, Origin_HandSpark_R.transform.position, Origin_HandSpark_R.transform.rotation, Origin_HandSpark_R.transform);
        newparticle.transform.parent = Origin_HandSpark_R.transform;
    }
    public void SpawnGunMuzzleL()
    {
        // The flash is left under the muzzle origin, so it moves with the gun for as long as it
        // exists.
        GameObject newparticle = Instantiate(GunMuzzlePrefab, Origin_GunMuzzle_L.transform.position, Origin_GunMuzzle_L.transform.rotation, Origin_GunMuzzle_L.transform);
    }

    public void SpawnGunMuzzleR()
    {
        GameObject newparticle = Instantiate(GunMuzzlePrefab, Origin_GunMuzzle_R.transform.position, Origin_GunMuzzle_R.transform.rotation, Origin_GunMuzzle_R.transform);
    }
}
