/*
 * Shows a fill bar by sliding a mask object between two local positions taken from the bar
 * sprite's width or height, and tints the bar from a gradient by the same ratio. Start works out
 * the endpoints once and hides the bar. After that, Update calls Work every frame, and Charge
 * raises ratio. In the scene named "Main", Start instead sets the colour for a full bar and
 * disables the component, so Work no longer runs from Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bar : MonoBehaviour
{
    public GameObject maskGO;
    public enum BarType { Image, SpriteRenderer}
    public BarType barType;
    public enum FillDirection { ToRight, ToUp }
    public FillDirection fillDirection;

    public SpriteRenderer SR_bar;
    public float SR_bar_CorrectionX;
    public float SR_bar_CorrectionY;

    public Gradient gradient;

    public Image Img_bar;
    public float Img_bar_CorrectionX;
    public float Img_bar_CorrectionY;

    public float maskLeftMax;
    public float maskRightMax;

    public float maskDownMax;
    public float maskUpMax;

    public float ratio;
 
    private void Start()
    {
        if(SceneManager.GetActiveScene().name == "Main")
        {
            if (SR_bar != null)
                SR_bar.color = gradient.Evaluate(1); 
            // Disabling stops Update, so the mask stays wherever it was placed in the scene.
            this.enabled = false;
            return;
        }
        
        switch (fillDirection)         
        {
            case FillDirection.ToRight:
                CalculateMaxRight();
                break;
            case FillDirection.ToUp:
                CalculateMaxUp();
                break;
            default:
                break;
        }
        // The bar stays hidden until SetDisplayed(true) is called.
        SetDisplayed(false);
    }

    private void Update()
    {
        Work();
    }

    public void Work()
    {
        switch(fillDirection)
        {
            case FillDirection.ToRight:
                // Vector3.Lerp clamps ratio to 0..1 and zeroes y and z; e.g. maskLeftMax -2,
                // maskRightMax 2 and ratio 0.25 give x = -1.
                maskGO.transform.localPosition = Vector3.Lerp(maskLeftMax * Vector3.right, maskRightMax * Vector3.right, ratio);
                break;
            case FillDirection.ToUp:
                maskGO.transform.localPosition = Vector3.Lerp(maskDownMax * Vector3.up, maskUpMax * Vector3.up, ratio);
                break;
            default:
                break;
        }
        switch (barType)
        {
            case BarType.Image:
                Img_bar.color = gradient.Evaluate(ratio);
                break;
            case BarType.SpriteRenderer:
                SR_bar.color = gradient.Evaluate(ratio); 
                break;
            default:
                break;
        }
    }

    public void Charge(float amount)
    {
        // Only the upper end is clamped, so a negative amount can push ratio below 0.
        ratio += amount;
        if (ratio > 1)
        {
            ratio = 1;
        }
    }

    public void CalculateMaxRight()
    {
        switch (barType)
        {
            case BarType.Image:
                // Image bars scale the sprite bounds by 100, while SpriteRenderer bars use them as
                // they are; e.g. a width of 3 gives -150..150 before the correction is added.
                maskLeftMax = -Img_bar.sprite.bounds.size.x / 2 * 100 + Img_bar_CorrectionX;
                maskRightMax = Img_bar.sprite.bounds.size.x / 2 * 100 + Img_bar_CorrectionX;
                break;
            case BarType.SpriteRenderer:
                maskLeftMax = -SR_bar.sprite.bounds.size.x / 2 + SR_bar_CorrectionX;
                maskRightMax = SR_bar.sprite.bounds.size.x / 2 + SR_bar_CorrectionX;
                break;
            default:
                break;
        }
    }
    public void CalculateMaxUp()
    {
        switch (barType)
        {
            case BarType.Image:
                maskDownMax = -Img_bar.sprite.bounds.size.y / 2 * 100 + Img_bar_CorrectionY;
                maskUpMax = Img_bar.sprite.bounds.size.y / 2 * 100 + Img_bar_CorrectionY;
                break;
            case BarType.SpriteRenderer:
                maskDownMax = -SR_bar.sprite.bounds.size.y / 2 + SR_bar_CorrectionY;
                maskUpMax = SR_bar.sprite.bounds.size.y / 2 + SR_bar_CorrectionY;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Only the renderer that matches barType is toggled, and the mask is left as it is.
    /// </summary>
    public void SetDisplayed(bool _enabled)
    {
        switch (barType)
        {
            case BarType.Image:
                Img_bar.enabled = _enabled;
                break;
            case BarType.SpriteRenderer:
                SR_bar.enabled = _enabled;
                break;
            default:
                break;
        }
    }
}
