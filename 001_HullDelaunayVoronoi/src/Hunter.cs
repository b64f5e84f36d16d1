/*
 * Resolves the hunter from the tags of the cards in two slots and falls back to the generic choice
 * check on slot 0. When both slots are empty, it ends the situation outright.
 */
using UnityEngine;

public class Hunter : Situation {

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
		bool isResponded = false;
		// The checks run in order, so Damage in both slots wins over DamageMulti. DamageMulti in
		// either slot wins over Damage in only slot 0 (choice 2) or only slot 1 (choice 3).
		if (CheckTag(Condition_CardTagNameEnum.Damage, 0) && CheckTag(Condition_CardTagNameEnum.Damage, 1)) {
			SituationManager.instance.ResponseTo(choiceList[0].toIndex);
			isResponded = true;
		} else if (CheckTag(Condition_CardTagNameEnum.DamageMulti, 0) || CheckTag(Condition_CardTagNameEnum.DamageMulti, 1)) {
			SituationManager.instance.ResponseTo(choiceList[1].toIndex);
			isResponded = true;
		} else if (CheckTag(Condition_CardTagNameEnum.Damage, 0)) {
			SituationManager.instance.ResponseTo(choiceList[2].toIndex);
			isResponded = true;
		} else if (CheckTag(Condition_CardTagNameEnum.Damage, 1)) {
			SituationManager.instance.ResponseTo(choiceList[3].toIndex);
			isResponded = true;
		}
		if (!isResponded) {
			for (int i = 0; i < choiceList.Count; i++) {
				if (choiceList[i].CheckAble(cardInfoList[0].card)) {
					SituationManager.instance.ResponseTo(choiceList[i].toIndex);
					break;
				}
			}
		}
		GameSceneManager.instance.CloseInventoryDeck();
	}

	public override void Work_2() {
		GameSceneManager.instance.InventoryButtonWork();
	}

	public override void Work_3() {
		GameSceneManager.instance.DeckButtonWork();
	}
}
