// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// "Game" scene's card views, built with the game's own components: the card pack reward and the
// deck editor with its library.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildCardViews(GameSceneManager game, Transform canvas)
        {
            BuildCardPack(game, canvas);
            BuildDeckEdit(game.deckEdit);
            // A card being dragged or chosen for an overpay is drawn from the forward folder, over
            // everything else.
            game.forwardFolder.SetActive(true);
        }

        // The pack view: hidden until a reward shows it. Its opening clip reveals the cards.
        static void BuildCardPack(GameSceneManager game, Transform canvas)
        {
            CardPack pack = SceneFile.Add<CardPack>("CardPack", canvas);
            game.cardPack = pack;
            for (int i = 0; i < 3; i++)
            {
                pack.pack3DList.Add(SceneFile.New("Pack3D_" + i, pack.transform, false));
            }
            // Each level either adds a card or raises a card's tier, with even odds.
            pack.manyProc_Origin = 1;
            pack.tierProc_Origin = 1;
            for (int i = 0; i < 5; i++)
            {
                pack.tierImageList.Add(SceneFile.Add<Image>("Tier_" + i, pack.packViewFolder.transform));
            }
            for (int i = 0; i < 5; i++)
            {
                pack.cardViewInfoList_Odd.Add(CardView("CardView_Odd_" + i, pack.cardViewFolder.transform));
            }
            for (int i = 0; i < 4; i++)
            {
                pack.cardViewInfoList_Even.Add(CardView("CardView_Even_" + i, pack.cardViewFolder.transform));
            }

            // The opening clip of the pack's animator: its events go to the helper beside it, one
            // per card position of each layout (the helper and ShowPack keep those of the layout
            // the pack's card count uses).
            GameObject opening = SceneFile.New("Opening", pack.transform);
            opening.AddComponent<CardPack_AnimHelper>();
            pack.anim = opening.AddComponent<Animator>();
            List<AnimationEvent> events = new List<AnimationEvent>();
            for (int i = 1; i <= 5; i++)
            {
                events.Add(new AnimationEvent { functionName = "AnimationEvent_OddNumber", intParameter = i, time = 0.5f + 0.25f * i });
            }
            for (int i = 1; i <= 4; i++)
            {
                events.Add(new AnimationEvent { functionName = "AnimationEvent_EvenNumber", intParameter = i, time = 0.625f + 0.25f * i });
            }
            pack.anim.AddClipEvents("CardPack_Open", events.ToArray());
            pack.gameObject.SetActive(false);
        }

        // One card position of the opened pack: where its card goes, its animator, and its take
        // and revert buttons with the revert lock over them, hidden until the card is revealed.
        static CardViewInfo CardView(string name, Transform parent)
        {
            GameObject view = SceneFile.New(name, parent);
            return new CardViewInfo
            {
                cardFolder = SceneFile.New("CardFolder", view.transform),
                anim = view.AddComponent<Animator>(),
                buttonFolder = SceneFile.New("Buttons", view.transform, false),
                lockEffect = SceneFile.New("RevertLock", view.transform, false),
            };
        }

        // The deck editor: the inventory list on the left (a drop there returns a card to it), the
        // five slots on the right (no key), the filters (all types and all tiers on) and the library.
        static void BuildDeckEdit(DeckEdit deckEdit)
        {
            Transform left = deckEdit.inventoryCardFolder.transform;
            left.gameObject.SetActive(true);
            deckEdit.cardInfoFolder.transform.SetParent(left, false);
            deckEdit.cardInfoFolder.SetActive(true);
            left.gameObject.AddComponent<DeckEdit_Checker>();
            deckEdit.rightPart.SetActive(true);
            // The hover helpers of the editor's cards are drawn from here.
            deckEdit.slotTempFolder.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                Slot slot = SceneFile.Add<Slot>("DeckSlot_" + i, deckEdit.rightPart.transform);
                slot.isPlayer = true;
                slot.cardInfoType = CardInfo.CardInfoType.DeckEdit_Slot;
                slot.isEmptyAble = true;
                slot.cardInfoPosList = new List<Vector3> { new Vector3(0, 0, 0), new Vector3(0, -80, 0), new Vector3(0, -160, 0) };
                deckEdit.slotList.Add(slot);
            }
            deckEdit.allToggle_CardType = SceneFile.Add<DeckEdit_CardTypeAll>("AllCardTypes", deckEdit.transform);
            deckEdit.allToggle_CardType.toggle.isOn = true;
            deckEdit.allToggle_Tier = SceneFile.Add<DeckEdit_TierAll>("AllTiers", deckEdit.transform);
            deckEdit.allToggle_Tier.toggle.isOn = true;
            deckEdit.warningTranslater = Translater("WarningText", deckEdit.deckEditWarning.transform);
            deckEdit.libraryCardFolder.transform.SetParent(deckEdit.libraryPart.transform, false);
            deckEdit.libraryCardFolder.SetActive(true);
        }
    }
}
