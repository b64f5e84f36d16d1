using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Plays character sounds by index from animation events.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class CharacterSoundController : MonoBehaviour
{
    public List<AudioClip> SFXList;
    AudioSource myAS;

    // Start is called before the first frame update
    void Start()
    {
        myAS = this.gameObject.GetComponent<AudioSource>();

        // Set in Start, after Awake, so it only affects later plays.
        myAS.playOnAwake = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlaySound(int i)
    {
        // The index must be within SFXList or this throws.
        myAS.PlayOneShot(SFXList[i], 1.0f);
    }
}
