/*
 * Animates a floating number or label. Setting colours the text by card type, records the start
 * time and position, and picks a random spread. Move then runs each frame, offsetting the text
 * along curve_X and curve_Y and fading it by curve_A until effectTime has passed.
 */
using UnityEngine;
using TMPro;

public class DamageText : MonoBehaviour
{
    public CardType type;
    public TextMeshProUGUI text;
    public Translater translater;
    public AnimationCurve curve_X;
    public AnimationCurve curve_Y;
    public AnimationCurve curve_A;

    public float distance_X;
    public float distance_Y;

    public float rand_X;
    public float rand_Y;
    public RectTransform rect;

    public Vector3 startPos;
    public Vector3 targetPos;
    public float savedTime;
    public float effectTime;

    float ratio;

    Color color;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    public void Setting(CardType _type, int amount)
    {
        type = _type;
        text.text = amount.ToString();
        savedTime = Time.time;
        // Horizontal spread is random between -200 and 200, and vertical spread between 70 and
        // 100. Both are scaled each frame by the curves.
        rand_X = UnityEngine.Random.Range(-1f, 1f) * 200f;
        rand_Y = UnityEngine.Random.Range(0.7f, 1f) * 100;

        // signatureColorList is indexed by the CardType's integer value, so it needs an entry for
        // every type passed in.
        color = CardManager.instance.signatureColorList[(int)type];
        
        text.color = color;

        startPos = rect.anchoredPosition3D;
    }

    public void Setting(CardType _type, string _string)
    {
        type = _type;
        text.text = _string;
        savedTime = Time.time;
        rand_X = UnityEngine.Random.Range(-1f, 1f) * 200f;
        rand_Y = UnityEngine.Random.Range(0.7f, 1f) * 100;

        color = CardManager.instance.signatureColorList[(int)type];
        
        text.color = color;

        startPos = rect.anchoredPosition3D;
    }

    public void Move()
    {
        // ratio runs from 0 at spawn to 1 after effectTime seconds. For example, effectTime 0.5
        // with 0.25 s elapsed gives 0.5.
        ratio = (Time.time - savedTime) / effectTime;
        if (ratio > 1)
        {
            // Destroy is deferred to the end of the frame, so the lines below still run once with
            // ratio above 1.
            Destroy(this.gameObject);
        }
        // The position is rebuilt from startPos every frame rather than accumulated, so it depends
        // only on ratio.
        targetPos = startPos;
        
        targetPos.x += curve_X.Evaluate(ratio) * rand_X;
        targetPos.y += curve_Y.Evaluate(ratio) * rand_Y;

        color.a = curve_A.Evaluate(ratio);
        
        text.color = color;

        rect.anchoredPosition3D = targetPos;
    }


}
