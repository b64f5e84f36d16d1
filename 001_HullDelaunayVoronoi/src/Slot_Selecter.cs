using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Highlights one slot and shows an image for each slot of one side.
/// </summary>
public class Slot_Selecter : MonoBehaviour
{
    public List<Slot> slotList;
    public List<Image> slotImageList;
    public List<GameObject> selectedEffectList;
    public int nowIndex;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void buttonWork(int index)
    {
        // Choosing the selected index again clears the selection, so nothing stays highlighted.
        if (index == nowIndex)
        {
            nowIndex = -1;
        }
        else
        {
            nowIndex = index;
        }
        for(int i = 0; i < selectedEffectList.Count; i++)
        {
            selectedEffectList[i].gameObject.SetActive(false);
        }
        if (nowIndex != -1)
        {
            // Any other index becomes the selection; nowIndex must be a valid effect index or -1.
            selectedEffectList[nowIndex].SetActive(true);
        }

    }

    public void Sync(bool isPlayer)
    {
        if (isPlayer)
        {
            slotList = GameSceneManager.instance.slotList;
        }
        else
        {
            slotList = GameSceneManager.instance.slotList_Enemy;
        }

        for (int i = 0; i < slotImageList.Count; i++)
        {
            slotImageList[i].gameObject.SetActive(false);
        }

        // slotImageList must hold at least as many images as the side has slots.
        for (int i = 0; i < slotList.Count; i++)
        {
            slotImageList[i].gameObject.SetActive(true);
        }

    }
}
