using UnityEngine;

public class ChangeCardTo : Card
{
    public int targetIndex;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Changes the first card in the selected slot through its owner; does nothing with no slot or
    /// an empty slot.
    /// </summary>
    public override void Work()
    {
        if (selectInfo.selectedSlot == null) return;
        if (selectInfo.selectedSlot.cardList.Count == 0) return;
        selectInfo.selectedSlot.cardList[0].owner.ChangeCard(targetIndex, null, selectInfo.selectedSlot.cardList[0]);
    }
}
