/*
 * Drives a timeline marker for a card. It shows the card's wait picture, a frame coloured by owner
 * and a stack number, and it slides along the timeline using step moves like the blocks. On hover
 * or tab it asks a child CardInfo's helper to show a temporary card view. Setting resets the
 * marker and creates that child once from the Card prefab. Sync must follow once card is assigned,
 * because it reads the card's sprite, owner and stack. CancelAnim plays the cancel animation,
 * removes the marker from the timeline's list and destroys it shortly after.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SecondBlockHelper : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public enum HelperType { Basic, NoSpin, Dummy }

    public int timeLeft;
    public Card card;

    public CardInfo cardInfo;
    public CardInfo cardInfo_From;

    public Image image;
    public Image frame;
    public TextMeshProUGUI text;


    public GameObject cardInfoIns;

    public Animator anim;

    public bool isMoving;
    public float moveTime = 0.5f;
    public float savedTime;
    public float ratio;

    public Vector3 nowVec3;
    public Vector3 targetVec3;


    public GameObject effectFolder;
    public RectTransform rect;

    public HelperType helperType;

    public void Start()
    {

    }

    public void Update()
    {
        if (isMoving)
        {
            Move();
        }
    }

    /// <summary>
    /// Rebind resets the animator to its default state before the type trigger is set, so a reused
    /// marker does not keep an earlier state. Basic sets no trigger, and NoSpin sets both the dummy
    /// and NoSpin triggers.
    /// </summary>
    public void AnimSync()
    {
        anim.Rebind();
        switch (helperType)
        {
            case HelperType.Basic:
                break;
            case HelperType.Dummy:
                anim.SetTrigger("dummy");
                break;
            case HelperType.NoSpin:
                anim.SetTrigger("dummy");
                anim.SetTrigger("NoSpin");
                break;
        }
    }

    /// <summary>
    /// Clears the card and the visuals on every call, but creates the CardInfo child only the first
    /// time; later calls return right after AnimSync. The child is parented to this object,
    /// centred, given the Help type with its size rect hidden, and its scale is set back to one
    /// after parenting.
    /// </summary>
    public void Setting()
    {
        card = null;
        frame.color = Color.white;
        image.sprite = null;



        AnimSync();
        if (cardInfoIns != null)
        {
            return;
        }
        cardInfoIns = Instantiate(Resources.Load("Prefabs/Card") as GameObject);
        cardInfoIns.transform.SetParent(this.gameObject.transform);
        cardInfoIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;

        cardInfo = cardInfoIns.GetComponent<CardInfo>();
        cardInfo.type = CardInfo.CardInfoType.Help;
        cardInfo.isDownHelper = true;
        cardInfo.sizeRect.gameObject.SetActive(false);
        cardInfo.Sync();
        cardInfoIns.transform.localScale = Vector3.one;



    }

    /// <summary>
    /// Unlike the block's version, this neither clears targetVec3 nor stops the move; it only snaps
    /// to a pending target, with zero meaning none.
    /// </summary>
    public void PosCorrection()
    {
        if (targetVec3 == Vector3.zero)
        {
            return;
        }

        rect.anchoredPosition3D = targetVec3;
    }

    public void SetMoveLeft(int many)
    {
        PosCorrection();
        isMoving = true;
        nowVec3 = rect.anchoredPosition3D;
        targetVec3 = rect.anchoredPosition3D + (Vector3.left * many * TimeManager.instance.timeline.pieceWidth);
        savedTime = Time.time;
    }

    /// <summary>
    /// Only rightward moves change timeLeft, raising it by the step count; left, up and down moves
    /// leave it unchanged.
    /// </summary>
    public void SetMoveRight(int many)
    {
        PosCorrection();
        isMoving = true;
        nowVec3 = rect.anchoredPosition3D;
        targetVec3 = rect.anchoredPosition3D + (Vector3.right * many * TimeManager.instance.timeline.pieceWidth);
        savedTime = Time.time;

        timeLeft += many;
    }

    public void SetMoveUp(int many)
    {
        PosCorrection();
        isMoving = true;
        nowVec3 = rect.anchoredPosition3D;
        targetVec3 = rect.anchoredPosition3D + (Vector3.up * many * TimeManager.instance.timeline.pieceHeight);
        savedTime = Time.time;
    }

    public void SetMoveDown(int many)
    {
        PosCorrection();
        isMoving = true;
        nowVec3 = rect.anchoredPosition3D;
        targetVec3 = rect.anchoredPosition3D + (Vector3.down * many * TimeManager.instance.timeline.pieceHeight);
        savedTime = Time.time;
    }

    /// <summary>
    /// Takes an absolute target position rather than a step count.
    /// </summary>
    public void SetMove(Vector3 vec3)
    {
        PosCorrection();
        isMoving = true;
        nowVec3 = rect.anchoredPosition3D;
        targetVec3 = vec3;
        savedTime = Time.time;
    }

    public void Move()
    {
        ratio = (Time.time - savedTime) / moveTime;
        if (ratio > 1f)
        {
            rect.anchoredPosition3D = targetVec3;
            isMoving = false;
            return;
        }
        rect.anchoredPosition3D = Vector3.Lerp(nowVec3, targetVec3, ratio);
    }

    /// <summary>
    /// Falls back to the placeholder picture for the card's type when the card has no wait sprite,
    /// indexing the list by the numeric value of cardType. Both card and its owner must be set
    /// beforehand.
    /// </summary>
    public void Sync()
    {
        if(card.waitSprite == null)
        {
            image.sprite = CardManager.instance.tempWaitPicList[((int)card.cardType)];
        }
        else
        {
            image.sprite = card.waitSprite;
        }

        if (card.owner.isPlayer == true)
        {
            frame.color = TimeManager.instance.timeline.playerColor;
        }
        else
        {
            frame.color = TimeManager.instance.timeline.enemyColor;
        }
        TextSync();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        EnterWork();
    }

    /// <summary>
    /// Works as a toggle: it shows the view when the card helper holds no temporary views, and
    /// otherwise destroys them.
    /// </summary>
    public void TabWork()
    {
        if(cardInfo.cardHelper.tempList_CardInfo.Count == 0)
        {
            EnterWork();
        }
        else
        {
            DestroyTemp();
        }
    }

    /// <summary>
    /// Does nothing while a temporary view already exists or while no card is set. Other helpers
    /// are cleared through the scene manager first. A zero target on the card helper is treated as
    /// unset and replaced with (250, 200, 0) before the view is created.
    /// </summary>
    public void EnterWork()
    {
        if (cardInfo.cardHelper.tempList_CardInfo.Count != 0)
        {
            return;
        }

        if (card == null)
        {
            return;
        }

        GameSceneManager.instance.DestroyHelpers();

        cardInfo.card = this.card;
        cardInfo.Sync();

        if(cardInfo.cardHelper.targetVec3 == Vector3.zero)
        {
            cardInfo.cardHelper.targetVec3 = new Vector3(250f, 200f, 0f);
        }
        cardInfo.cardHelper.InsTemp(this.card);
    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

    public void DestroyTemp()
    {
        if(cardInfo != null)
        {
            cardInfo.cardHelper.DestroyTemp();
        }
    }

    public void DownAnim()
    {
        anim.SetTrigger("down");
    }

    /// <summary>
    /// The marker leaves the timeline's list at once, while the object lives 0.35 seconds longer so
    /// the canceled animation can play.
    /// </summary>
    public void CancelAnim()
    {
        anim.SetTrigger("canceled");
        TimeManager.instance.timeline.secondBlockHelperList.Remove(this);
        Destroy(this.gameObject, 0.35f);
    }


    /// <summary>
    /// Skips all work when either side is virtual or no text is assigned. A stack of zero hides the
    /// number; any other stack shows it and fires the highlight trigger.
    /// </summary>
    public void TextSync()
    {
        if (GameSceneManager.instance.player.isVirtual == true)
        {
            return;
        }
        if (GameSceneManager.instance.enemy.isVirtual == true)
        {
            return;
        }
        if (text == null)
        {
            return;
        }

        if (card.stack == 0)
        {
            if (text != null)
            {
                text.gameObject.SetActive(false);
            }

        }
        else
        {
            text.gameObject.SetActive(true);
            text.text = card.stack.ToString();
            anim.SetTrigger("HighlightNumber");
        }
        

    }



}
