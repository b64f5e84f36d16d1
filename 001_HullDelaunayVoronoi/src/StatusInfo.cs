/*
 * Drives one status icon with a count and a hover tooltip. Setting(bool) shows a condition icon
 * with no count, white when the condition holds for that side's card and black when it does not.
 * Setting(int) shows a signed amount, choosing the positive or negative condition by its sign and
 * printing the absolute value. Hovering shows the helper tooltip with the condition's description
 * under that side's folder, and leaving hides it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StatusInfo : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public Condition targetCondition;

    /// <summary>
    /// Setting(int) chooses between these two by the sign of the amount.
    /// </summary>
    public Condition targetCondition_Positive;
    public Condition targetCondition_Negative;

    public bool isPlayer;
    public bool isNoAmount;
    public bool isRightSideOnly;

    public Image image;
    public TextMeshProUGUI text;

    public Sprite positive;
    public Sprite negative;

    public int amount;

    public GameObject helper;
    public TextMeshProUGUI helperText;

    public Animator anim;

    private bool isHovered;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Clear()
    {
        if (helper != null)
            Destroy(helper);
    }

    /// <summary>
    /// The card that the condition is checked against is chosen by this parameter, not by the
    /// isPlayer field.
    /// </summary>
    public void Setting(bool isPlayer)
    {
        image.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        text.gameObject.SetActive(false);
        image.sprite = targetCondition.sprite;

        if (targetCondition.CheckCondition(ConditionManager.instance.GetCard(isPlayer)))
            image.color = Color.white;
        else
            image.color = Color.black;
    }

    public void Setting(int _amount)
    {
        amount = _amount;

        // Zero plays Kill, makes the text and icon fully transparent and clears targetCondition,
        // so hovering then does nothing.
        if (amount == 0)
        {
            targetCondition = null;

            anim.ResetTrigger("Initialize");
            anim.SetTrigger("Kill");

            text.color = new Color(0, 0, 0, 0);
            image.color = new Color(0, 0, 0, 0);
        }
        else
        {
            anim.ResetTrigger("Kill");
            anim.SetTrigger("Initialize");

            text.color = Color.white;
            image.color = Color.white;
        }

        text.gameObject.SetActive(true);

        if (amount > 0)
            targetCondition = targetCondition_Positive;
        if (amount < 0)
            targetCondition = targetCondition_Negative;

        if (targetCondition != null)
            image.sprite = targetCondition.sprite;
        // For example, -4 selects targetCondition_Negative and shows 4.
        text.text = Mathf.Abs(amount).ToString();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (targetCondition == null) return;
        isHovered = true;

        if (isPlayer)
        {
            helper.transform.SetParent(ConditionManager.instance.statusInfoFolder_Player.transform);
            // On the player side, every fifth icon by list index, starting at the first, has its
            // tooltip moved 50 to the right. On the enemy side, the fifth of every five is moved
            // 50 to the left. Exit subtracts the same offsets.
            if (ConditionManager.instance.statusInfoList_Player.FindIndex(a=>a == this) % 5 == 0)
                helper.GetComponent<RectTransform>().anchoredPosition3D += Vector3.right * 50;
        }
        else
        {
            helper.transform.SetParent(ConditionManager.instance.statusInfoFolder_Enemy.transform);
            if (ConditionManager.instance.statusInfoList_Enemy.FindIndex(a => a == this) % 5 == 4)
                helper.GetComponent<RectTransform>().anchoredPosition3D += Vector3.left * 50;
        }

        helper.SetActive(true);

        // When isRightSideOnly is set, false is passed as the extra GetDescription argument;
        // either way the text goes through Specialize before it is shown.
        if (isRightSideOnly)
            helperText.text = CardManager.instance.Specialize(ConditionManager.instance.GetDescription(targetCondition.conditionIndex, isPlayer, false));
        else
            helperText.text = CardManager.instance.Specialize(ConditionManager.instance.GetDescription(targetCondition.conditionIndex, isPlayer));
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        helper.SetActive(false);

        // The nudge is undone only when enter got past its early return and applied it.
        if (!isHovered) return;
        isHovered = false;

        if (isPlayer)
        {
            if (ConditionManager.instance.statusInfoList_Player.FindIndex(a => a == this) % 5 == 0)
                helper.GetComponent<RectTransform>().anchoredPosition3D -= Vector3.right * 50;
        }
        else
        {
            if (ConditionManager.instance.statusInfoList_Enemy.FindIndex(a => a == this) % 5 == 4)
                helper.GetComponent<RectTransform>().anchoredPosition3D -= Vector3.left * 50;
        }
    }
}
