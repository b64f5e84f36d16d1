using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every gear's outline color and width in step with the inspector values.
/// </summary>
public class FinalBossCharacterEffects : MonoBehaviour
{
    public List<GameObject> GearList;
    public Color GearGlowColor;
    public float GearGlowWidth;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < GearList.Count; i++)
        {
            // Reading material each frame works on a per-renderer instance, not the shared
            // material.
            GearList[i].GetComponent<MeshRenderer>().material.SetColor("_OutlineColor", GearGlowColor);
            GearList[i].GetComponent<MeshRenderer>().material.SetFloat("_Outline", GearGlowWidth);

        }
    }
}
