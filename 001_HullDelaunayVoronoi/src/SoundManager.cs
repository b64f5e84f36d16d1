/*
 * Keeps one sound object that lasts across scenes and plays music and effects through mixer groups
 * and snapshots. Awake keeps the first instance across scene loads and destroys any later copy,
 * and Start pushes the saved volumes into the mixers. InsSFX and InsBGM create an AudioSource the
 * first time a sound is asked for, put it under a folder object and keep it in a list, so later
 * requests replay the same source. The To methods fade between snapshots, and DestroyBGM removes
 * every music source.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class SoundManager : MonoBehaviour
{
    public GameObject soundFolder_BGM;
    public GameObject soundFolder_SFX;
    public GameObject soundPrefab;
    public GameObject soundPrefab_SFX;

    private GameObject soundIns;

    public List<AudioSource> soundList_BGM;
    public List<AudioSource> soundList_SFX;

    /// <summary>
    /// Runs alongside soundList_SFX: entry i holds the enum value for the clip in source i, and
    /// InsSFX adds to both lists together.
    /// </summary>
    public List<int> indexList_SFX;

    public static SoundManager instance;

    public float volume_BGM;
    public float volume_SFX;

    public AudioSource audioSource;

    /// <summary>
    /// InsBGM reassigns this to the group of the most recently created music source, and Sync sets
    /// the BGM volume on that group's mixer.
    /// </summary>
    public AudioMixerGroup mixer_BGM;
    public AudioMixerGroup mixer_BGMMain;
    public AudioMixerGroup mixer_BGMMap;
    public AudioMixerGroup mixer_BGMBattle;
    public AudioMixerGroup mixer_SFX;

    public AudioMixerSnapshot snapshot_Main;
    public AudioMixerSnapshot snapshot_Map;
    public AudioMixerSnapshot snapshot_Battle;
    public AudioMixerSnapshot snapshot_Mute;

    public enum BGMType { BGM_Main, BGM_Map, BGM_Battle }

    void Awake()
    {
        if (instance == null)
            instance = this;
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        instance.Sync();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ToMute()
    {
        // Muting fades over 3 seconds; the other snapshots fade over 1 second.
        snapshot_Mute.TransitionTo(3f);
    }

    public void ToMain()
    {
        snapshot_Main.TransitionTo(1f);
    }

    public void ToMap()
    {
        snapshot_Map.TransitionTo(1f);
    }

    public void ToBattle()
    {
        snapshot_Battle.TransitionTo(1f);
    }

    public void InsSFX(SFXNameEnum sfxName)
    {
        if (soundFolder_SFX == null)
        {
            soundFolder_SFX = new GameObject("SFX_Folder");
            soundFolder_SFX.transform.SetParent(gameObject.transform);
        }

        // A repeated request restarts the cached source, so one effect is never played twice at
        // the same time.
        if (indexList_SFX.Exists(a=>a == (int)sfxName))
        {
            soundList_SFX[indexList_SFX.FindIndex(a => a == (int)sfxName)].Play();
            return;
        }

        soundIns = Instantiate(soundPrefab_SFX);
        audioSource = soundIns.GetComponent<AudioSource>();
        audioSource.outputAudioMixerGroup = mixer_SFX;
        audioSource.clip = Resources.Load("SFXs/" + sfxName.ToString()) as AudioClip;
        soundIns.transform.SetParent(soundFolder_SFX.transform);
        audioSource.Play();

        indexList_SFX.Add((int)sfxName);
        soundList_SFX.Add(audioSource);
    }

    public void InsBGM(BGMNameEnum name, BGMType bgmType, bool isStopOther)
    {
        if (soundFolder_BGM == null)
        {
            soundFolder_BGM = new GameObject("BGM_Folder");
            soundFolder_BGM.transform.SetParent(gameObject.transform);
        }

        if (isStopOther)
        {
            for (int i = 0; i < soundList_BGM.Count; i++)
            {
                soundList_BGM[i].Stop();
            }
        }

        // Music is matched by clip name, which equals the enum name because the clip is loaded
        // from BGMs/ under that name.
        int index = soundList_BGM.FindIndex(a => a.clip.name == name.ToString());
        if (index != -1)
        {
            soundList_BGM[index].Play();
            return;
        }

        soundIns = Instantiate(soundPrefab);
        audioSource = soundIns.GetComponent<AudioSource>();

        switch (bgmType)
        {
            case BGMType.BGM_Main:
                mixer_BGM = mixer_BGMMain;
                audioSource.outputAudioMixerGroup = mixer_BGMMain;
                break;
            case BGMType.BGM_Map:
                mixer_BGM = mixer_BGMMap;
                audioSource.outputAudioMixerGroup = mixer_BGMMap;
                break;
            case BGMType.BGM_Battle:
                mixer_BGM = mixer_BGMBattle;
                audioSource.outputAudioMixerGroup = mixer_BGMBattle;
                break;
            default:
                break;
        }

        audioSource.clip = Resources.Load("BGMs/" + name.ToString()) as AudioClip;
        audioSource.loop = true;
        soundIns.transform.SetParent(soundFolder_BGM.transform);
        audioSource.Play();

        soundList_BGM.Add(audioSource);
    }

    public void DestroyBGM()
    {
        // Once the folder is destroyed, the next InsBGM sees it as null and creates a new one.
        DestroyImmediate(soundFolder_BGM);
        soundList_BGM.Clear();
    }

    public void Sync()
    {
        volume_BGM = SaveLoadManager.instance.bgm;
        volume_SFX = SaveLoadManager.instance.sfx;

        // Lerp maps a saved volume from 0 to 1 onto -80 to 0, clamping values outside that range;
        // 0.5 gives -40.
        mixer_BGM.audioMixer.SetFloat("Volume_BGM", Mathf.Lerp( -80f, 0f, volume_BGM));
        mixer_SFX.audioMixer.SetFloat("Volume_SFX", Mathf.Lerp(-80f, 0f, volume_SFX));

    }
}
