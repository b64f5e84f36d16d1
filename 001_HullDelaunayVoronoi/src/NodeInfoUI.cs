/*
 * Holds the node info panel's rect, name and description texts, and their two Translater
 * components; it has no behaviour of its own.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NodeInfoUI : MonoBehaviour {

    public RectTransform rect;  
    public Text nameText;
    public TextMeshProUGUI descriptionText;

    public Translater translater_name;
    public Translater translater_description;

    void Start()
    {
    }

    void Update()
    {
    }
}
