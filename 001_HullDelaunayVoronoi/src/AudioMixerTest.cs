/*
 * Switches between two music tracks on the same object by playing an AudioSource and cross-fading
 * an AudioMixer snapshot over two seconds. Start needs at least two AudioSource components on this
 * object and begins with only the first track playing.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioMixerTest : MonoBehaviour
{
    public AudioMixer masterMixer;
    public AudioMixerSnapshot[] snapshots;
    public float[] weights;
    AudioSource mainAudio;
    AudioSource battleAudio;

    public float mainVolControl;
    public float battleVolControl;

    public float volsmallPoint;
    public float volBigPoint;

    float volPoint;

    public bool battleGo;
    public bool mainGo;

    // Start is called before the first frame update
    void Start()
    {
        AudioSource[] sources = GetComponents<AudioSource>();
        mainAudio = sources[0];
        battleAudio = sources[1];
        mainAudio.Play();
        battleAudio.Stop();


        mainVolControl = 0;
        battleVolControl = -80;

        masterMixer.SetFloat("mainVol", mainVolControl);
        masterMixer.SetFloat("battleVol", battleVolControl);

        battleGo = false;
        mainGo = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void BattleGo()
        {
        battleAudio.Play();
        // Starts the battle track before the fade so it is heard as snapshots[1] blends in over 2
        // seconds; the main track is not stopped and keeps playing.
        snapshots[1].TransitionTo(2f);

        
    }

    public void MainGo()
    {
        mainAudio.Play();
        snapshots[0].TransitionTo(2f);


    }


}
