/*
 * Runs a repeated hit-the-target situation. Each accepted card in slot 0 damages the image's
 * Arcade_Helper and is used up, and the situation moves to choice 0's row once hp reaches zero.
 * With no usable card it takes the default response instead.
 */
using UnityEngine;

public class Arcade : Situation {

    public Arcade_Helper helper;

    private bool isNocard;

    public override void Work_1() {
        helper = SituationManager.instance.situationImageIns.GetComponent<Arcade_Helper>();
        isNocard = true;
        if (cardInfoList[0].card != null) {
            for (int i = 0; i < choiceList.Count; i++) {
                if (choiceList[i].CheckAble(cardInfoList[0].card)) {
                    // Earlier choices hit harder: choice 0 deals 3, choice 1 deals 2 and choice 2
                    // deals 1. With hp 5, choice 0 and then choice 1 bring it to 0.
                    switch (i) {
                        case 0:
                            helper.TakeDamage(3);
                            break;
                        case 1:
                            helper.TakeDamage(2);
                            break;
                        case 2:
                            helper.TakeDamage(1);
                            break;
                    }
                    cardInfoList[0].card = null;
                    cardInfoList[0].Sync();
                    isNocard = false;
                    break;
                }
            }


        }
        // A card that no choice accepts counts the same as no card. If hp is still above zero, the
        // situation stays open for another card.
        if (isNocard) {
            SituationManager.instance.DefaultResponse(0);
            GameSceneManager.instance.CloseInventoryDeck();
        } else if (helper.hp <= 0) {
            SituationManager.instance.ResponseTo(choiceList[0].toIndex);
            GameSceneManager.instance.CloseInventoryDeck();
        }

    }

    public override void Work_2() {
        GameSceneManager.instance.InventoryButtonWork();
    }

    public override void Work_3() {
        GameSceneManager.instance.DeckButtonWork();
    }
}
