/*
 * Makes a situation image draggable. Pressing it registers it as the manager's current helper,
 * stops it from blocking raycasts and moves it to the forward folder. Releasing it returns it to
 * the situation's image panel at the position saved by Setting.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SituationHelper : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Image image;

    public bool isMoving;

    public Vector3 originPos;

    public RectTransform rect;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Must run before UpWork, which uses rect and restores originPos.
    /// </summary>
    public void Setting()
    {
        rect = this.GetComponent<RectTransform>();
        originPos = rect.anchoredPosition3D;
    }

    public virtual void UpWork()
    {
        SituationManager.instance.nowSituationHelper = null;

        isMoving = false;
        image.raycastTarget = true;
        this.transform.SetParent(SituationManager.instance.nowSituationInfo.imagePanel.transform);
        rect.anchoredPosition3D = originPos;
    }

    public virtual void DownWork()
    {
        SituationManager.instance.nowSituationHelper = this;
        isMoving = true;
        // Turning raycasts off lets pointer events reach whatever lies under the dragged image.
        image.raycastTarget = false;
        this.transform.SetParent(GameSceneManager.instance.forwardFolder.transform);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        UpWork();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        DownWork();
    }
}
