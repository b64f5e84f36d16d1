/*
 * Moves a follow effect from one object to another along a straight screen-space line bent by two
 * animation curves, with start and end effects at the two ends. InitializeEffect must run first:
 * it fixes both endpoints, projecting non-UI objects through the UI camera, and then starts the
 * BezierEffect coroutine. That coroutine spawns the copies, animates them, and destroys them two
 * seconds after the end effect appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class BezierEffector : MonoBehaviour
{
    public GameObject fromGO;
    public GameObject toGO;

    [Header("---Animation")]
    public AnimationCurve animateX;
    public float animateXMultiplier;
    public AnimationCurve animateY;
    public float animateYMultiplier;

    [Header("---Children Effects")]
    public GameObject StartEffect;
    public GameObject FollowEffect;
    public GameObject EndEffect;

    Vector3 fromVec3;
    Vector3 toVec3;

    [Header("---Options")]
    public float EffectTime;
    public bool DestroyAfterEffect;

    Camera MainCam;


    void Start()
    {
        // Hides every child at start; the copies spawned later are shown explicitly with
        // SetActive(true).
        foreach(Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
        MainCam = GameSceneManager.instance.camera_UI;
    }

    void Update()
    {

    }

    public void InitializeEffect()
    {
        MainCam = GameSceneManager.instance.camera_UI;
        // A RectTransform position is used as it is, and any other object is projected with
        // WorldToScreenPoint, so both ends share one coordinate space.
        if (fromGO.GetComponent<RectTransform>() != null)
        {
            fromVec3 = fromGO.transform.position;
        }
        else
        {
            fromVec3 = MainCam.WorldToScreenPoint(fromGO.transform.position);
        }
        

        toVec3 = toGO.transform.position;
        if (toGO.GetComponent<RectTransform>() != null)
        {
            toVec3 = toGO.transform.position;
        }
        else
        {
            toVec3 = MainCam.WorldToScreenPoint(toGO.transform.position);
        }

        StartCoroutine("BezierEffect");
    }

    IEnumerator BezierEffect()
    {
        yield return new WaitForSeconds(0.1f);

        // Spawned under fromGO to take its pose, then reparented to this object so the copies no
        // longer follow fromGO.
        GameObject newStartEffect = Instantiate(StartEffect, fromGO.transform.position, fromGO.transform.rotation, fromGO.transform);
        newStartEffect.transform.SetParent(this.transform);
        newStartEffect.SetActive(true);


        GameObject newFollowEffect = Instantiate(FollowEffect, fromGO.transform.position, fromGO.transform.rotation, fromGO.transform);
        newFollowEffect.transform.SetParent(this.transform);
        newFollowEffect.SetActive(true);


        float startTime = Time.time;
        float t = 0;
        while (t <= 1.0f)
        {
            float timeElapsed = Time.time - startTime;            
            // t is elapsed time over EffectTime. For example, with EffectTime 2 and 1 s elapsed, t
            // is 0.5, which gives the midpoint of the line plus each curve's value at 0.5 times
            // its multiplier. The loop ends on the first frame that t exceeds 1, so the last
            // position can use a t slightly above 1.
            t = timeElapsed / EffectTime;

            float affectX = animateX.Evaluate(t) * animateXMultiplier;
            float newX = Mathf.Lerp(fromVec3.x, toVec3.x, t) + affectX;

            float affectY = animateY.Evaluate(t) * animateYMultiplier;
            float newY = Mathf.Lerp(fromVec3.y, toVec3.y, t) + affectY;
            

            newFollowEffect.transform.position = new Vector3(newX, newY, this.transform.position.z);

            yield return null;
        }

        // Stopping only ends emission, so the particles already emitted can play out during the
        // two-second wait.
        ParticleSystem[] childrenParticleSystems = newFollowEffect.GetComponentsInChildren<ParticleSystem>();
        foreach( ParticleSystem children in childrenParticleSystems)
        {
            children.Stop();
        }

        GameObject newEndEffect = Instantiate(EndEffect, new Vector3(newFollowEffect.transform.position.x, newFollowEffect.transform.position.y, this.transform.position.z), newFollowEffect.transform.rotation, newFollowEffect.transform);
        newEndEffect.transform.SetParent(this.transform);
        newEndEffect.SetActive(true);

        yield return new WaitForSeconds(2);

        Destroy(newStartEffect);
        Destroy(newFollowEffect);
        Destroy(newEndEffect);

        if (DestroyAfterEffect)
        {
            Destroy(this.gameObject);
        }
    }

}
