/*
 * Offsets this UI element by pos from its first-seen anchored position and scales x and y by
 * scale. In the editor, pressing J reapplies both so the values can be tuned live.
 */
using UnityEngine;
public class Mobile_UISize : MonoBehaviour
{
    public RectTransform rect;
    public Vector3 pos;
    public float scale;

    Vector3 origin = Vector3.zero;

    void Start()
    {
        Work();
    }
    void Update()
    {
        if (Application.isEditor)
        {
            if(Input.GetKeyDown(KeyCode.J))
            {
                Work();
            }
        }
    }

    void Work()
    {
        rect = GetComponent<RectTransform>();

        // Caching the start position keeps repeated calls from stacking the offset.
        if (origin == Vector3.zero)
        {
            origin = rect.anchoredPosition3D;
        }
        rect.anchoredPosition3D = origin + pos;

        gameObject.transform.localScale = new Vector3(scale, scale, 1);
    }
}
