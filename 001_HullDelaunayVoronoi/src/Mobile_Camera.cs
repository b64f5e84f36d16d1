/*
 * Renders the camera into a render texture chosen by the saved quality index. The texture is shown
 * on the card-pack raw image or on the general mobile raw image, and Bloom is turned off at start.
 */
using Kino;
using System.Collections.Generic;
using UnityEngine;
public class Mobile_Camera : MonoBehaviour
{
    public bool isForPack;
    public Bloom bloom;
    public Camera cam;
    public List<RenderTexture> textureList;
    public RenderTexture texture_PC;
    void Start()
    {
        bloom = GetComponent<Bloom>();
        cam = GetComponent<Camera>();

        if(isForPack == true)
        {
            GameSceneManager.instance.rawImage_CardPack.texture = textureList[SaveLoadManager.instance.qualityIndex];
        }
        else
        {
            GameSceneManager.instance.rawImage_MobileGeneral.gameObject.SetActive(true);
            GameSceneManager.instance.rawImage_MobileGeneral.texture = textureList[SaveLoadManager.instance.qualityIndex];
        }

        bloom.enabled = false;
        // This is the same list entry the raw image shows, so the UI displays exactly what this
        // camera draws.
        cam.targetTexture = textureList[SaveLoadManager.instance.qualityIndex];
    }

    void Update()
    {
    }
}
