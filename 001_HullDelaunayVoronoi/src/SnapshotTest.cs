using UnityEngine;
using UnityEngine.Audio;

public class SnapshotTest : MonoBehaviour
{
    AudioSource[] sources;
    public AudioSource mainSource;
    public AudioSource battleSource;
    public AudioMixerSnapshot mainSnapshot;
    public AudioMixerSnapshot battleSnapshot;

    // Start is called before the first frame update
    void Start()
    {
        // Start replaces any inspector-assigned sources with the first two AudioSource components.
        AudioSource[] sources = GetComponents<AudioSource>();
        mainSource = sources[0];
        battleSource = sources[1];

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ToBattle()
    {
        battleSource.Play();
        battleSnapshot.TransitionTo(0.5f);
    }

    public void ToMain()
    {

        // Main is never stopped by ToBattle, so fading back only needs the snapshot.
        mainSnapshot.TransitionTo(0.5f);
    }
}
