/*
 * Binds the settings menu widgets to the values held by SaveLoadManager. Sync pushes the stored
 * values into the widgets, and each UI callback writes one widget's value back and applies it
 * through the save or sound manager.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{
    public Slider bgmSlider;
    public Slider sfxSlider;
    public Dropdown resoultionDropdown;
    public Dropdown qualityDropdown;
    public List<Toggle> languageToggleList;
    public Text bgmText;
    public Text sfxText;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    /// <summary>
    /// Assumes languageIndex is a valid index into languageToggleList. Setting a slider or dropdown
    /// value here can fire its change callback, which writes the same value back.
    /// </summary>
    public void Sync()
    {
        bgmSlider.value = SaveLoadManager.instance.bgm;
        sfxSlider.value = SaveLoadManager.instance.sfx;
        resoultionDropdown.value = SaveLoadManager.instance.resolutionIndex;
        qualityDropdown.value = SaveLoadManager.instance.qualityIndex;
        languageToggleList[SaveLoadManager.instance.languageIndex].isOn = true;
    }

    public void BGM_Slider()
    {
        SaveLoadManager.instance.bgm = bgmSlider.value;
        SoundManager.instance.Sync();
        // Shown as a whole percentage; for example, a slider value of 0.756 displays 76.
        bgmText.text = Mathf.RoundToInt(bgmSlider.value*100f).ToString();
    }
    public void SFX_Slider()
    {
        SaveLoadManager.instance.sfx = sfxSlider.value;
        SoundManager.instance.Sync();
        sfxText.text = Mathf.RoundToInt(sfxSlider.value * 100f).ToString();
    }

    public void DisplayDropdown()
    {
        SaveLoadManager.instance.SetResoulution(resoultionDropdown.value);
    }

    public void QualityDropdown()
    {
        SaveLoadManager.instance.SetQuality(qualityDropdown.value);
    }

    public void LanguageToggle(int index)
    {
        SaveLoadManager.instance.SetLanguage(index);
    }

}
