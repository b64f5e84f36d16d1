using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class StageSlowEffectController : MonoBehaviour
{
    public static StageSlowEffectController instance = null;
    public float SlowSpeed = 0.5f;
    public float NormalSpeed = 1f;
    Animator anim;

    public List<Animator> exceptionAnimList;

    public List<ParticleSystem> PSList;

    EffectInfo effectInfo;
    ParticleSystem[] exceptionPSArray;
    public List<ParticleSystem> exceptionPSList;

    ParticleSystem.MainModule module;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this; 
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Rebuilds the three lists from scratch on every call, then sets child animators and particle
    /// systems to SlowSpeed when slow is true, otherwise NormalSpeed.
    /// </summary>
    public void SetChildrenSpeed(bool slow)
    {
        // Clearing first stops repeated calls from piling up entries.
        exceptionAnimList.Clear();
        PSList.Clear();
        exceptionPSList.Clear();

        float slowingSpeed;

        if (slow)
        {
            slowingSpeed = SlowSpeed;
        }
        else
        {
            slowingSpeed = NormalSpeed;
        }

        Animator[] animators = gameObject.GetComponentsInChildren<Animator>();
        for (int i = 0; i < animators.Length; i++)
        {
            if (animators[i] == anim)
            {
                continue;
            }
            animators[i].speed = slowingSpeed;
        }
        //list에 파티클 관련 애니메이터(슬로우 이펙트)들이 분류됨

        for (int i = 0; i < animators.Length; i++)
        {
            effectInfo = null;
            // Looks on the animator's own object and its parents, so any animator under an
            // EffectInfo flagged isDestroyNow lands in the exception list.
            effectInfo = animators[i].GetComponentInParent<EffectInfo>();
            if (effectInfo != null )
            {
                if (effectInfo.isDestroyNow)
                {
                    exceptionAnimList.Add(animators[i]);
                }
            }
        }
        //이펙트가 isDestroyNow 이펙트면 예외리스트에 추가됨

        ParticleSystem[] particles = gameObject.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; i++)
        {
            PSList.Add(particles[i]);
        }
        //particles의 모든 기본파티클 리스트에 붙음

        for (int i = 0; i < exceptionAnimList.Count; i++)
        {
            exceptionPSArray = exceptionAnimList[i].GetComponentsInChildren< ParticleSystem >();
            for (int j = 0; j < exceptionPSArray.Length; j++)
            {
                exceptionPSList.Add(exceptionPSArray[j]);
            }
        }

        // A particle reached through two nested exception animators appears twice here; the second
        // Remove simply finds nothing.
        for (int i = 0; i < exceptionPSList.Count;i++)
        {
            PSList.Remove(exceptionPSList[i]);
        }
        //예외 파티클 리스트를 기본 파티클 리스트에서 제외

        for (int i = 0; i < particles.Length; i++)
        {
            // MainModule is a struct, but setting its property still writes through to the
            // particle system.
            module = particles[i].main;
            module.simulationSpeed = slowingSpeed;
        }
    }
}
