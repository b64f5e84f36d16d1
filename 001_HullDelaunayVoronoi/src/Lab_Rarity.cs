/*
 * Combines two placed cards into a copy of the first, with its tier shifted by the tier gap
 * between them. Estimate shows that result as a preview in slot 2, and Work_1 adds it to the
 * player's cards. When the first card came from a game slot, the new card is placed in the slot
 * list near the original's position and saved.
 */
using UnityEngine;

public class Lab_Rarity : Situation {

	public GameObject cardIns;
	public Card tempCard;

	void Start () {
		
	}
	
	void Update () {
		
	}

	public override void Work_1() {
		if (cardInfoList[0].card == null && cardInfoList[1].card == null) {
			GameSceneManager.instance.CloseInventoryDeck();
			SituationManager.instance.SituationDone();
			base.Work_1();
			return;
		}
		// With only one card placed, nothing happens and the situation stays open.
		if (cardInfoList[0].card == null || cardInfoList[1].card == null) {
			return;
		}
		// For example, slot 0 at tier 1 and slot 1 at tier 3 give a shift of +2; tier 3 and tier 1
		// give -2.
		CardData card = CardManager.instance.GetTierChangeCardData(new CardData(cardInfoList[0].card), cardInfoList[1].card.tier - cardInfoList[0].card.tier);
		int slotIndex = cardInfoList[0].card.slotIndex;
		int orderIndex = cardInfoList[0].card.orderIndex;
		if (cardInfoList[0].card.slotIndex == cardInfoList[1].card.slotIndex && cardInfoList[0].card.slotIndex > cardInfoList[1].card.slotIndex) {
			orderIndex--;
		}
		bool isFromSlot = cardInfoList[0].type_From == CardInfo.CardInfoType.Game_Slot;
		card.slotIndex = slotIndex;
		GameSceneManager.instance.player.AddCardData_Inventory(card);
		GameSceneManager.instance.player.Setting();
		if (isFromSlot) {
			int slotListIndex = 0;
			// An orderIndex of 0 puts the card first and 2 puts it last. Otherwise it goes right
			// after the entry with the same slotIndex. If none matches, FindIndex gives -1 and the
			// card goes to the front of a non-empty list.
			if (orderIndex == 0) {
				GameSceneManager.instance.player.cardDataList_Slot.Insert(0, card);
			} else if (orderIndex == 2) {
				GameSceneManager.instance.player.cardDataList_Slot.Add(card);
			} else {
				slotListIndex = GameSceneManager.instance.player.cardDataList_Slot.FindIndex((CardData a) => a.slotIndex == slotIndex);
				if (slotListIndex == GameSceneManager.instance.player.cardDataList_Slot.Count - 1) {
					GameSceneManager.instance.player.cardDataList_Slot.Add(card);
				} else {
					GameSceneManager.instance.player.cardDataList_Slot.Insert(slotListIndex + 1, card);
				}
			}
			GameSceneManager.instance.player.cardDataList_Inventory.Remove(card);
			GameSceneManager.instance.player.Setting();
			SaveLoadManager.instance.SaveCard();
		}
		GameSceneManager.instance.CloseInventoryDeck();
		SituationManager.instance.SituationDone();
		base.Work_1();
	}

	public override void Work_2() {
		GameSceneManager.instance.InventoryButtonWork();
	}

	public override void Work_3() {
		GameSceneManager.instance.DeckButtonWork();
	}

	public override void Estimate() {
		// The list is empty until InsCardInfo has created the card slots.
		if (cardInfoList.Count == 0) {
			return;
		}
		if (cardInfoList[0].card == null || cardInfoList[1].card == null) {
			// Missing either input clears and hides the preview slot.
			cardInfoList[2].cardHelper.DestroyTemp();
			cardInfoList[2].gameObject.SetActive(false);
			SituationManager.instance.SituationInfoSync();
			return;
		}
		cardInfoList[2].gameObject.SetActive(true);
		int cardIndex = CardManager.instance.GetTierChangeCardData(new CardData(cardInfoList[0].card), cardInfoList[1].card.tier - cardInfoList[0].card.tier).cardIndex;
		cardIns = Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName(CardPackType.Original, cardIndex)) as GameObject);
		tempCard = cardIns.GetComponent<Card>();
		tempCard.cardIndex = cardIndex;
		tempCard.owner = GameSceneManager.instance.player;
		tempCard.Setting();
		cardInfoList[2].card = tempCard;
		cardInfoList[2].Setting();
		cardInfoList[2].Sync();
		cardInfoList[2].cardHelper.TypeTo(CardHelper.CardHelperType.Tooltip);
		SituationManager.instance.nowSituationInfo.text_Main.text = string.Empty;
		SituationManager.instance.nowSituationInfo.text_Situation.text = string.Empty;
	}
}
