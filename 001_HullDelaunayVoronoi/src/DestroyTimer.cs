/*
 * Destroys its game object once life seconds have passed since Start; a SpriteRenderer-typed timer
 * also fades to transparent. A nonzero inspector life is used directly. Otherwise Start derives
 * life from the length of the current Animator layer-0 state or from the ParticleSystem duration,
 * on this object or a child depending on the type.
 */
using UnityEngine;

public class DestroyTimer : MonoBehaviour
{
    public enum TimerType
    {
        SpriteRenderer,
        Animator_Children,
        AudioSource,
        ParticleSystem,
        ParticleSystem_Children,
        Animator
    };

    public float life;
    public TimerType type;

    float savedTime;

    SpriteRenderer sprite;
    Animator animator;
    AudioSource audio;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        savedTime = Time.time;

        // A nonzero life in the inspector is used as is; the sprite fade is set up for the
        // SpriteRenderer type whatever life is.
        if (type == TimerType.SpriteRenderer) sprite = GetComponent<SpriteRenderer>();
        if (life != 0) return;
        switch (type)
        {
            case TimerType.SpriteRenderer:
                sprite = GetComponent<SpriteRenderer>();
                break;
            case TimerType.Animator_Children:
                animator = GetComponentInChildren<Animator>();
                // Uses the length of the state playing at Start on layer 0.
                life = animator.GetCurrentAnimatorStateInfo(0).length;
                break;
            case TimerType.AudioSource:
                // No lifetime is derived here, so with life 0 the object is destroyed as soon as
                // any time has passed.
                break;
            case TimerType.ParticleSystem:
                life = GetComponent<ParticleSystem>().main.duration;
                break;
            case TimerType.ParticleSystem_Children:
                life = GetComponentInChildren<ParticleSystem>().main.duration;
                break;
            case TimerType.Animator:
                animator = GetComponent<Animator>();
                life = animator.GetCurrentAnimatorStateInfo(0).length;
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (sprite != null)
        {
            // Alpha falls linearly with elapsed time over life: with life 2, alpha is 0.5 after
            // one second.
            sprite.color = Color.Lerp(Color.white, new Color(1, 1, 1, 0), (Time.time - savedTime) / (float)life);
        }
        if (Time.time - savedTime > life)
        {
            if (type == TimerType.AudioSource)
            {
                // Before destruction, this object's AudioSource is taken out of both SoundManager
                // lists.
                SoundManager.instance.soundList_BGM.Remove(gameObject.GetComponent<AudioSource>());
                SoundManager.instance.soundList_SFX.Remove(gameObject.GetComponent<AudioSource>());
            }
            Destroy(gameObject);
        }
    }
}
