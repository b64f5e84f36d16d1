/*
 * Moves a timeline block sideways or vertically by whole grid steps and animates it there by
 * linear interpolation over moveTime seconds. Each SetMove call records the start position, a
 * target offset by steps times the timeline's piece width or height, and the start time. Update
 * then calls Move every frame until the ratio passes 1. posIndex tracks the slot the block is
 * heading to and index is the slot it should occupy; PosIndexCorrection moves the block by their
 * difference.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

public class SecondBlock : MonoBehaviour
{
    public bool isVisible = true;
    public bool isPlayer;
    public int index;
    public int posIndex;
    public Image image;
    public RectTransform rect;
    public Animator anim;
    public bool isMoving;
    public float moveTime = 0.5f;
    public float savedTime;
    public float ratio;

    public Vector3 nowVec3;
    public Vector3 targetVec3;

    public void Update()
    {
        if(isMoving)
        {
            Move();
        }
    }

    public void ColorSync()
    {
        if(isPlayer == true)
        {
            image.color = TimeManager.instance.timeline.playerColor;
        }
        else
        {
            image.color = TimeManager.instance.timeline.enemyColor;
        }
    }

    /// <summary>
    /// Snaps an unfinished move to its target, so a new move starts from the intended slot rather
    /// than from a point partway through the animation. Vector3.zero marks that no target is
    /// pending, and in that case the block is only stopped.
    /// </summary>
    public void PosCorrection()
    {
        if(targetVec3 == Vector3.zero)
        {
            isMoving = false;
            return;
        }

        rect.anchoredPosition3D = targetVec3;
        targetVec3 = Vector3.zero;
        isMoving = false;
    }

    public void PosIndexSync()
    {
        posIndex = index;
    }

    /// <summary>
    /// For example, posIndex 5 and index 2 start a left move of 3 steps, which leaves posIndex at
    /// 2. Equal values start no move.
    /// </summary>
    public void PosIndexCorrection()
    {
        if(posIndex > index)
        {
            SetMoveLeft(posIndex - index);
        }
        else if(posIndex < index)
        {
            SetMoveRight(index - posIndex);
        }
    }

    public void SetMoveLeft(int many)
    {
        PosCorrection();
        posIndex -= many;
        isMoving = true;
        nowVec3 = rect.anchoredPosition3D;
        targetVec3 = rect.anchoredPosition3D + (Vector3.left * many * TimeManager.instance.timeline.pieceWidth);
        savedTime = Time.time;
    }

    public void SetMoveRight(int many)
    {
        PosCorrection();
        posIndex += many;
        isMoving = true;
        nowVec3 = rect.anchoredPosition3D;
        targetVec3 = rect.anchoredPosition3D + (Vector3.right * many * TimeManager.instance.timeline.pieceWidth);
        savedTime = Time.time;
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
    /// ratio is elapsed time divided by moveTime. For example, 0.25 s into a 0.5 s move gives 0.5,
    /// the halfway point. Once the ratio passes 1, the block is placed exactly on the target and
    /// moving stops.
    /// </summary>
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
}
