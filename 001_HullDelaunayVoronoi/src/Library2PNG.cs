/*
 * Exports every card in an open object named Library as a PNG file. InitializeCapturer hides the
 * card backs and count badges and moves each Card(Clone) onto TargetCanvas. It then shows the
 * cards one at a time, renders RenderCamera and calls Capture, which copies MyRenderTexture into a
 * texture and writes it under SaveLocation.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class Library2PNG : MonoBehaviour
{
    [Header("--Don't Touch")]
    public Camera RenderCamera;
    public GameObject TargetCanvas;
    public RenderTexture MyRenderTexture;
    GameObject Library;

    [Header("--Save Location Please")]
    public string SaveLocation;

    List<GameObject> Cards = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void InitializeCapturer()
    {
        Library = GameObject.Find("Library");
        if(Library == null)
        {
            Debug.Log("Open the library first!");
            return;
        }

        RenderCamera.Render();

        // GetComponentsInChildren searches every depth below Library, and Library itself, skipping
        // inactive objects; each match is by exact object name.
        var components = Library.GetComponentsInChildren<Transform>();
        foreach (var c in components)
        {
            if (c.name == "Image_CardBack")
            {
                c.gameObject.SetActive(false);
            }

            if (c.name == "Card(Clone)")
            {
                Cards.Add(c.gameObject);
            }

            if (c.name == "Image_CardManyCount")
            {
                c.gameObject.SetActive(false);
            }

            if (c.name == "Image_CardManyCount (1)")
            {
                c.gameObject.SetActive(false);
            }

            if (c.name == "Image_CardManyCount (2)")
            {
                c.gameObject.SetActive(false);
            }

            if (c.name == "Image_CardManyCount (3)")
            {
                c.gameObject.SetActive(false);
            }

            if (c.name == "Image_CardManyCount (4)")
            {
                c.gameObject.SetActive(false);
            }
        }

        // Preparation of Cards
        foreach (GameObject card in Cards)
        {
            card.transform.SetParent(TargetCanvas.transform);
            card.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            card.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
            card.transform.localScale = new Vector3(1.9f, 1.9f, 1f);
            // Every card is hidden first, so each render in the loop below shows exactly one card.
            card.SetActive(false);
        }

        // Main render loop
        int CardCounter = 0;

        foreach (GameObject card in Cards)
        {
            card.SetActive(true);
            Text t = card.transform.Find("AniMom/Size/Text_Name").GetComponent<Text>();
            string tText = t.text;
            // Colons are removed because the name becomes part of the file name. For example, a
            // third card named A:B is saved as 3_AB.png.
            string tCleared = Regex.Replace(tText, ":", string.Empty);
            CardCounter++;
            RenderCamera.Render();
            Capture(CardCounter, tCleared);
            card.SetActive(false);
        }
    }

    void Capture(int number, string name)
    {
        // The texture is fixed at 560 by 906, while ReadPixels copies the render texture's full
        // size, so MyRenderTexture has to fit those dimensions.
        Texture2D snapshot = new Texture2D(560, 906, TextureFormat.ARGB32, false);
        // ReadPixels reads from the active render texture, so it must be set first.
        RenderTexture.active = MyRenderTexture;
        snapshot.ReadPixels(new Rect(0, 0, MyRenderTexture.width, MyRenderTexture.height), 0, 0);

        byte[] imageByte = snapshot.EncodeToPNG();
        System.IO.File.WriteAllBytes(SaveLocation + "/" + number + "_" + name + ".png", imageByte);
    }
}
