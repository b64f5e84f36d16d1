/*
 * Creates and tears down visual effects for the game scene: a card shown at the center, floating
 * damage text, prefab effects loaded from Resources folders, and a line effect between two
 * objects. Other code reaches it through the static instance set in Awake. Every instantiation
 * writes the new object into the shared effectIns field, so that field points at the most recent
 * one, and the Ret variants hand it back. A centered card from InsCardCenterWithEffect raises
 * GameSceneManager's isEffectNow flag. DestroyWithEffectIns clears that flag again, along with the
 * card and any objects collected in withEffectInsList.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    public GameObject canvas;

    /// <summary>
    /// Scratch reference reused by every Ins method. Each call overwrites it, and only the Ret
    /// methods expose it to callers.
    /// </summary>
    GameObject effectIns;

    public GameObject centerCardIns;
    public CardInfo tempCardInfo;

    /// <summary>
    /// Objects gathered here are destroyed together by DestroyWithEffectIns, which also empties the
    /// list.
    /// </summary>
    public List<GameObject> withEffectInsList;

    // 월드 좌표(일반적 좌표)와 화면 좌표(스크린 좌표)는 다름.
    // 스크린 좌표를 얻기 위해서는 월드좌표를 Camera.main.WorldToScreenPoint 과정을 거쳐야 함.
    // 스크린 좌표 : 0,0 (좌하단 카메라) ~ Screen.width.Height (우상단 카메라) 특성.
    // 일반 좌표 : 0,0 (중앙) ~ 스크린 크기 / 2 (가장자리) 특성.

    public Vector3 nowVec3;

    public static EffectManager instance;

    private void Awake()
    {
        // The first instance to wake becomes the shared one. Later copies leave it unchanged but
        // are not removed.
        if (instance == null)
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Looked up by name once at start. BezierEffect parents its line to this, so a scene
        // object named Canvas must exist before Start runs.
        canvas = GameObject.Find("Canvas");
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DestroyWithEffectIns()
    {
        // Walks from the end toward index 0. The list itself is only cleared after the loop.
        for (int i = withEffectInsList.Count - 1; i > -1; i--)
        {
            Destroy(withEffectInsList[i].gameObject);
        }

        DestroyCenterCard();

        // Resets the flag raised in InsCardCenterWithEffect, which ends the effect state for the
        // scene.
        GameSceneManager.instance.isEffectNow = false;

        withEffectInsList.Clear();
    }

    public void InsCardCenterWithEffect(Card card, CardEffectNameEnum name)
    {
        // Outside battle the call does nothing: no card appears and isEffectNow stays unchanged.
        if (GameSceneManager.instance.isBattleNow == true)
        {
            if (centerCardIns != null)
            {
                // Only one centered card is kept, so an existing one and its temp objects are torn
                // down before the replacement is made.
                DestroyCenterCard();
            }

            // 카드 인스턴스
            centerCardIns = Instantiate(Resources.Load("Prefabs/Card") as GameObject);

            centerCardIns.transform.SetParent(GameSceneManager.instance.forwardEffectFolder.transform);
            // Placed 300 UI units above the anchor of forwardEffectFolder.
            centerCardIns.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 300f, 0f);
            centerCardIns.transform.localScale = Vector3.one;

            // 카드 효과 적용.
            tempCardInfo = centerCardIns.GetComponent<CardInfo>();
            tempCardInfo.card = card;
            tempCardInfo.type = CardInfo.CardInfoType.CardPack;
            tempCardInfo.Sync();
            // Shown as a pack card with its used marker hidden, after Sync has filled the display
            // from card.
            tempCardInfo.usedCard.SetActive(false);

            GameSceneManager.instance.isEffectNow = true;
            // 카드 이펙트.
            tempCardInfo.InsEffect(tempCardInfo.effect_backFolder, name);
        }
    }

    public void DestroyCenterCard()
    {
        // Temporary objects held by the card helper are removed first, then the card object
        // itself.
        if (tempCardInfo != null)
        {
            tempCardInfo.cardHelper.DestroyTemp();
        }

        if (centerCardIns != null)
        {
            Destroy(centerCardIns);
        }
    }

    public void InsDamageText(Character target, CardType cardType, int amount)
    {
        effectIns = Instantiate(Resources.Load("Prefabs/DamageText") as GameObject);

        effectIns.transform.SetParent(GameSceneManager.instance.forwardFolder.transform);

        // Subtracting half the screen size from the screen position gives an offset from the
        // screen center. For example, on a 1920x1080 screen a point at screen (1200, 700) becomes
        // (240, 160). The target must have an effect position of type Center.
        effectIns.GetComponent<RectTransform>().anchoredPosition3D = Camera.main.WorldToScreenPoint(target.characterInfo.effectPosList.Find(a => a.type == Card.EffectPosType.Center).target.transform.position) - new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        effectIns.transform.localScale = Vector3.one;

        effectIns.GetComponent<DamageText>().Setting(cardType, amount);
    }

    /// <summary>
    /// Same placement as the int overload, but passes text to DamageText.Setting instead of a
    /// number.
    /// </summary>
    public void InsDamageText(Character target, CardType cardType, string _string)
    {
        effectIns = Instantiate(Resources.Load("Prefabs/DamageText") as GameObject);

        effectIns.transform.SetParent(GameSceneManager.instance.forwardFolder.transform);

        effectIns.GetComponent<RectTransform>().anchoredPosition3D = Camera.main.WorldToScreenPoint(target.characterInfo.effectPosList.Find(a => a.type == Card.EffectPosType.Center).target.transform.position) - new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        effectIns.transform.localScale = Vector3.one;

        effectIns.GetComponent<DamageText>().Setting(cardType, _string);
    }

    public void InsEffect(GameObject target, EffectNameEnum name)
    {
        // The enum value's name is the prefab file name under Resources/Effects, so renaming an
        // enum value needs the matching asset renamed too.
        effectIns = Instantiate(Resources.Load("Effects/" + name.ToString()) as GameObject);

        effectIns.transform.SetParent(target.transform);
        // A zeroed local pose makes the effect sit exactly on the target and turn with it.
        effectIns.transform.localRotation = Quaternion.Euler(Vector3.zero);
        effectIns.transform.localPosition = Vector3.zero;
        effectIns.transform.localScale = Vector3.one;
    }

    public void InsCardEffect(GameObject target, CardEffectNameEnum name)
    {
        effectIns = Instantiate(Resources.Load("CardEffects/" + name.ToString()) as GameObject);

        effectIns.transform.SetParent(target.transform);
        effectIns.transform.localRotation = Quaternion.Euler(Vector3.zero);
        effectIns.transform.localPosition = Vector3.zero;
        effectIns.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Identical to InsEffect, but returns the created object so the caller can keep or destroy it.
    /// </summary>
    public GameObject InsEffectRet(GameObject target, EffectNameEnum name)
    {
        effectIns = Instantiate(Resources.Load("Effects/" + name.ToString()) as GameObject);

        effectIns.transform.SetParent(target.transform);
        effectIns.transform.localRotation = Quaternion.Euler(Vector3.zero);
        effectIns.transform.localPosition = Vector3.zero;
        effectIns.transform.localScale = Vector3.one;

        return effectIns;
    }

    public GameObject InsCardEffectRet(GameObject target, CardEffectNameEnum name)
    {
        effectIns = Instantiate(Resources.Load("CardEffects/" + name.ToString()) as GameObject);

        effectIns.transform.SetParent(target.transform);
        effectIns.transform.localRotation = Quaternion.Euler(Vector3.zero);
        effectIns.transform.localPosition = Vector3.zero;
        effectIns.transform.localScale = Vector3.one;

        return effectIns;
    }

    /// <summary>
    /// Copies the target's world position and rotation once, without parenting, so the effect stays
    /// put if the target later moves.
    /// </summary>
    public void InsEffectNotChild(GameObject target, EffectNameEnum name)
    {
        effectIns = Instantiate(Resources.Load("Effects/" + name.ToString()) as GameObject);
        effectIns.transform.rotation = target.transform.rotation;
        effectIns.transform.position = target.transform.position;

        effectIns.transform.localScale = Vector3.one;
    }

    public void InsCardEffectNotChild(GameObject target, CardEffectNameEnum name)
    {
        effectIns = Instantiate(Resources.Load("CardEffects/" + name.ToString()) as GameObject);

        effectIns.transform.SetParent(target.transform);
        effectIns.transform.localRotation = Quaternion.Euler(Vector3.zero);
        effectIns.transform.localPosition = Vector3.zero;
        effectIns.transform.localScale = Vector3.one;

        // SetParent keeps the world pose by default. The effect stays where the target was, but it
        // now sits under the Canvas and no longer follows the target.
        effectIns.transform.SetParent(GameObject.Find("Canvas").transform);
    }

    public void BezierEffect(GameObject fromGO, GameObject toGO, EffectNameEnum effectNameEnum)
    {
        // Always loads the card-use line prefab. BezierEffector draws between fromGO and toGO once
        // InitializeEffect runs, after both ends are set.
        effectIns = Instantiate(Resources.Load("Effects/" + EffectNameEnum.Effect_33_CardUseLineEffect.ToString()) as GameObject);
        effectIns.transform.SetParent(canvas.transform);
        effectIns.transform.localScale = Vector3.one;
        effectIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        effectIns.GetComponent<BezierEffector>().fromGO = fromGO;
        effectIns.GetComponent<BezierEffector>().toGO = toGO;
        effectIns.GetComponent<BezierEffector>().InitializeEffect();
    }
}
