/*
 * Resolves the altar from the card in slot 0. A card that a choice accepts jumps to that choice's
 * target row. Otherwise the card's tier grants healing before the default response. Work_2 and
 * Work_3 forward to the inventory and deck buttons.
 */
using UnityEngine;

public class Altar : Situation {
	public override void Work_1() {
		for (int i = 0; i < choiceList.Count; i++) {
			if (choiceList[i].CheckAble(cardInfoList[0].card)) {
				SituationManager.instance.ResponseTo(choiceList[i].toIndex);
				GameSceneManager.instance.CloseInventoryDeck();
				return;
			}
		}
		// Tiers 0 to 3 map to HP1 to HP4. An empty slot or any other tier grants nothing and still
		// falls through to the default response.
		if (cardInfoList[0].card != null) {
			switch (cardInfoList[0].card.tier) {
				case 0:
                    SituationManager.instance.TakeReward(RewardType.HP1);
					break;
				case 1:
                    SituationManager.instance.TakeReward(RewardType.HP2);
                    break;
				case 2:
                    SituationManager.instance.TakeReward(RewardType.HP3);
                    break;
				case 3:
                    SituationManager.instance.TakeReward(RewardType.HP4);
                    break;
			}
		}
		SituationManager.instance.DefaultResponse(0);
		GameSceneManager.instance.CloseInventoryDeck();
	}

	public override void Work_2() {
		GameSceneManager.instance.InventoryButtonWork();
	}

	public override void Work_3() {
		GameSceneManager.instance.DeckButtonWork();
	}
}
