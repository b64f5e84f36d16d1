// Supplies the battle log (GameSceneManager.log), which the repository lacks.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle log: one SecondBlockHelper per resolved card, in resolution order, laid out in a
/// row on this panel. Entries open the card detail on hover like the timeline's helpers.
/// </summary>
public class Log : MonoBehaviour
{
    public List<SecondBlockHelper> blockList = new List<SecondBlockHelper>();

    public Vector3 startVec3;
    public float blockWidth = 60f;

    public Animator anim;
    public bool isOpen;

    GameObject blockIns;
    SecondBlockHelper block;

    /// <summary>
    /// Built like Timeline.SetImage builds its helpers, but placed by entry number, not by time.
    /// </summary>
    public void AddBlock(Card mainCard, SecondBlockHelper.HelperType type)
    {
        blockIns = Instantiate(Resources.Load("Prefabs/SecondBlockHelper") as GameObject);
        block = blockIns.GetComponent<SecondBlockHelper>();

        block.helperType = type;
        block.Setting();
        block.card = mainCard;
        block.Sync();

        blockIns.transform.SetParent(this.transform);
        blockIns.GetComponent<RectTransform>().anchoredPosition3D = startVec3 + (Vector3.right * blockWidth * blockList.Count);
        blockIns.transform.localScale = Vector3.one;

        blockList.Add(block);
    }

    /// <summary>
    /// Shows the whole log after the player's defeat.
    /// </summary>
    public void OpenWork()
    {
        isOpen = true;
        gameObject.SetActive(true);
        if (anim != null)
            anim.SetTrigger("Open");
    }

    /// <summary>
    /// Empties the log for the next battle: closes open card details and removes every entry.
    /// </summary>
    public void Setting()
    {
        for (int i = blockList.Count - 1; i > -1; i--)
        {
            blockList[i].DestroyTemp();
            Destroy(blockList[i].gameObject);
        }
        blockList.Clear();
        isOpen = false;
    }
}
