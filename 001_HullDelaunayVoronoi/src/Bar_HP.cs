/*
 * Shows HP with a fill rect that jumps straight to the new ratio and a damaged rect that trails
 * from the old ratio to the new one over decreaseTime seconds. Start looks up three positive and
 * negative condition pairs by name, takes the bar's endpoints from the fill rect's starting
 * position and width, then calls Sync(1). Each later Sync restarts the trailing slide, and Update
 * advances it through DecreaseSync.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Bar_HP : MonoBehaviour
{
    public bool isRemoveLeft;
    public TextMeshProUGUI healthText;
    public TextMeshProUGUI shieldText;
    public Translater nameTranslater;

    public float ratio;
    public RectTransform rect_Fill;
    public RectTransform rect_Damaged;
    public Image image_Fill;
    public Vector3 vec3;

    public Vector3 rightMax;
    public Vector3 leftMax;

    public float targetRatio;
    public float nowRatio;
    public float decreaseTime;
    public float nowTime;

    public float ratio_Decrease;
    public Animator anim;

    public StatusInfo charge_waste;
    public StatusInfo haste_slow;
    public StatusInfo strong_weak;

    // Start is called before the first frame update
    void Start()
    {
        charge_waste.targetCondition_Positive = ConditionManager.instance.GetCondition("Charge");
        charge_waste.targetCondition_Negative = ConditionManager.instance.GetCondition("Waste");

        haste_slow.targetCondition_Positive = ConditionManager.instance.GetCondition("Haste");
        haste_slow.targetCondition_Negative = ConditionManager.instance.GetCondition("Slow");

        strong_weak.targetCondition_Positive = ConditionManager.instance.GetCondition("Strong");
        strong_weak.targetCondition_Negative = ConditionManager.instance.GetCondition("Weak");


        // The starting position counts as full. At ratio 0 the rect is shifted one width right
        // when isRemoveLeft is set, or one width left otherwise; e.g. width 200 at x 0 with
        // isRemoveLeft puts ratio 0.5 at x 100.
        if (isRemoveLeft)
        {
            leftMax = rect_Fill.anchoredPosition3D;
            rightMax = rect_Fill.anchoredPosition3D + new Vector3(rect_Fill.sizeDelta.x, 0, 0);
        }
        else
        {
            rightMax = rect_Fill.anchoredPosition3D;
            leftMax = rect_Fill.anchoredPosition3D - new Vector3(rect_Fill.sizeDelta.x, 0, 0);
        }

        Sync(1);
    }

    // Update is called once per frame
    void Update()
    {
        DecreaseSync();
    }


    public void saveState(float _ratio)
    {
    }


    private void DecreaseSync()
    {
        // A value of exactly 1 marks the slide as finished, and the clamp below makes sure it
        // reaches that value.
        if (ratio_Decrease == 1)
            return;

        // E.g. decreaseTime 0.5 with 0.25 s elapsed gives 0.5, so the damaged rect sits halfway
        // between nowRatio and targetRatio.
        ratio_Decrease = (Time.time - nowTime) / decreaseTime;

        if (ratio_Decrease > 1)
            ratio_Decrease = 1;

        if (isRemoveLeft)
        {
            // The result keeps the x, y and z of the stored endpoints.
            vec3 = Vector3.Lerp(rightMax, leftMax, Mathf.Lerp(nowRatio, targetRatio, ratio_Decrease));
        }
        else
        {
            vec3 = Vector3.Lerp(leftMax, rightMax, Mathf.Lerp(nowRatio, targetRatio, ratio_Decrease));
        }

        rect_Damaged.anchoredPosition3D = vec3;
    }

    public void Sync(float _ratio)
    {
        if (isRemoveLeft)
        {
            vec3 = Vector3.Lerp(rightMax, leftMax, _ratio);
        }
        else
        {
            vec3 = Vector3.Lerp(leftMax, rightMax, _ratio);
        }

        rect_Fill.anchoredPosition3D = vec3;

        // nowRatio must take the old targetRatio before it is overwritten, so the damaged rect
        // starts from the last ratio shown.
        ratio_Decrease = 0;
        nowTime = Time.time;
        nowRatio = targetRatio;
        targetRatio = _ratio;
            
    }
}
