/*
 * Sets the font and localized text of a Text or TextMeshProUGUI label on the same object, based on
 * SaveLoadManager's language. Start caches both components, applies the font, then fills the text
 * through Sync unless isFontOnly is set.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using TMPro;

public class Translater : MonoBehaviour
{
    public bool isFontOnly = false;
    public TextMeshProUGUI textPro;
    public Text text;

    public int index;
    public bool isNanumSquare;
    public bool isHammerSmith;
    public bool isSpecialized;
    // Use this for initialization
    void Start()
    {
        textPro = GetComponent<TextMeshProUGUI>();
        text = GetComponent<Text>();

        SetFont();
        if (isFontOnly)
        {
            return;
        }
        Sync();
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void SetFont()
    {
        // The special fonts take precedence: English with isHammerSmith sets only textPro, and
        // Korean with isNanumSquare sets only text. Each returns before the per-language defaults
        // are applied.
        if (isHammerSmith && SaveLoadManager.instance.language == SaveLoadManager.LanguageEnum.English)
        {
            textPro.font = SaveLoadManager.instance.hammerSmith;
            return;
        }

        if (isNanumSquare && SaveLoadManager.instance.language == SaveLoadManager.LanguageEnum.Korean)
        {
            text.font = SaveLoadManager.instance.nanum;
            return;
        }

        if (text != null)
        {
            // The default fonts are indexed by language value: fontList_font for Text and fontList
            // for TextMeshPro.
            text.font = SaveLoadManager.instance.fontList_font[(int)SaveLoadManager.instance.language];
        }

        if (textPro != null)
        {
            textPro.font = SaveLoadManager.instance.fontList[(int)SaveLoadManager.instance.language];
        }
    }

    public void Sync()
    {
        // Sync may run before Start, so the components are fetched when neither is cached yet.
        if (text == null && textPro == null)
        {
            text = GetComponent<Text>();
            textPro = GetComponent<TextMeshProUGUI>();

        }

        // Index 0 means the label keeps its current text.
        if (index == 0)
        {
            return;
        }

        if (text != null)
        {
            text.text = SaveLoadManager.instance.GetTranslation(index);

            if (isSpecialized)
            {
                // With isSpecialized set, the translated string is also passed through
                // CardManager.Specialize with false.
                text.text = CardManager.instance.Specialize(text.text, false);
            }
            
        }

        if (textPro != null)
        {
            textPro.text = SaveLoadManager.instance.GetTranslation(index);

            if (isSpecialized)
            {
                textPro.text = CardManager.instance.Specialize(textPro.text, false);
            }
            
        }
    }
}
