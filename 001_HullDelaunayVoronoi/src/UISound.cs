/*
 * Plays one sound effect on the pointer event chosen by soundWhen, and ignores the other two
 * events. On first play it instantiates the SFX prefab from Resources and loads the clip named
 * after sfxNameEnum. It then routes the clip to SoundManager's SFX mixer group and reuses that
 * instance for every later play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UISound : MonoBehaviour , IPointerEnterHandler , IPointerExitHandler , IPointerClickHandler
{
    public enum SoundWhen
    {
        Enter,
        Click,
        Exit
    }

    public SoundWhen soundWhen = SoundWhen.Enter;
    public SFXNameEnum sfxNameEnum;
    
    public GameObject audioSourceIns;
    public AudioSource audioSource;

    void Start ( )
    {
        
    }


    void Update ( )
    {

    }

    void InsAudioSource ( )
	{
        // If audioSourceIns is preassigned, this setup is skipped, so audioSource and its clip
        // must then be set in the Inspector.
        if ( audioSourceIns == null )
		{
            audioSourceIns = Instantiate ( Resources.Load ( "Prefabs/SoundPrefab_SFX" ) ) as GameObject;
            audioSource = audioSourceIns.GetComponent<AudioSource> ( );
			// The enum value's name becomes the resource path under SFXs, so each value needs a
			// matching clip there.
			audioSource.clip = Resources.Load ( "SFXs/" + sfxNameEnum ) as AudioClip;
			audioSource.outputAudioMixerGroup = SoundManager.instance.mixer_SFX;
		}
	}

	public void OnPointerEnter ( PointerEventData eventData )
	{
        if ( soundWhen != SoundWhen.Enter )
            return;
        
        InsAudioSource ( );
		audioSource.Play ( );
    }

    public void OnPointerClick ( PointerEventData eventData )
    {
        if ( soundWhen != SoundWhen.Click )
            return;

        InsAudioSource ( );
        audioSource.Play ( );
    }

    public void OnPointerExit ( PointerEventData eventData )
    {
        if ( soundWhen != SoundWhen.Exit )
            return;

        InsAudioSource ( );
        audioSource.Play ( );
    }
}
