using UnityEngine;

public class ParticlePlaybackSpeedModifier : MonoBehaviour
{
    public ParticleSystem[] slowedParticles;
    public float particleSpeed;
    public float particleDampen;

    // Start is called before the first frame update
    void Start()
    {
        particleSpeed = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Speed drops by particleDampen each frame until under 0.1. With 0.25 it goes 1, 0.75,
        // 0.5, 0.25, 0. The time taken depends on frame rate.
        if(particleSpeed >= 0.1f)
        {
            particleSpeed -= particleDampen;
        }
        
        for(int i = 0; i < slowedParticles.Length; i++)
        {
            slowedParticles[i].playbackSpeed = particleSpeed;
        }
    }

    void DestroyThis()
    {
        Destroy(this.gameObject);
    }
}
