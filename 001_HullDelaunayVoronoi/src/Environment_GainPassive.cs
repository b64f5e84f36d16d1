using System.Collections.Generic;
using UnityEngine;

public class Environment_GainPassive : Environment
{
    public GameObject cardIns_Player;
    public GameObject cardIns_Enemy;

    private Card card_Player;
    private Card card_Enemy;

    public GameObject cardPrefab;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs at game scene start and gives a passive card to the player and to the enemy, each with
    /// the other as its opponent.
    /// </summary>
    public override void StartWork() // 게임씬 시작할 때 그냥 만들어지면 됨.
    {
        // Player
        cardIns_Player = Instantiate(cardPrefab);

        card_Player = cardIns_Player.GetComponent<Card>();
        card_Player.owner = GameSceneManager.instance.player;
        card_Player.enemy = GameSceneManager.instance.enemy;
        card_Player.Setting();

        ConditionManager.instance.AddPassive(card_Player, null);

        // Enemy
        cardIns_Enemy = Instantiate(cardPrefab);
        card_Enemy = cardIns_Enemy.GetComponent<Card>();
        card_Enemy.owner = GameSceneManager.instance.enemy;
        card_Enemy.enemy = GameSceneManager.instance.player;
        card_Enemy.Setting();

        ConditionManager.instance.AddPassive(card_Enemy, null);
    }

    /// <summary>
    /// Parenting is done in a separate step, so it needs StartWork to have run first.
    /// SetAsFirstSibling puts the passive ahead of the slot cards.
    /// </summary>
    public override void StartWork_Transform()
    {
        cardIns_Player.transform.SetParent(GameSceneManager.instance.player.cardFolder_Slot.transform);
        cardIns_Player.transform.SetAsFirstSibling();


        cardIns_Enemy.transform.SetParent(GameSceneManager.instance.enemy.cardFolder_Slot.transform);
        cardIns_Enemy.transform.SetAsFirstSibling();
    }

    /// <summary>
    /// Both passives leave the condition manager. A side that is already gone is skipped for list
    /// removal, but both card objects are still destroyed.
    /// </summary>
    public override void EndWork()
    {
        ConditionManager.instance.RemovePassive(card_Player);
        ConditionManager.instance.RemovePassive(card_Enemy);

        if(GameSceneManager.instance.player != null)
        {
            GameSceneManager.instance.player.cardList_PlayerPassive.Remove(card_Player);
        }

        if(GameSceneManager.instance.enemy !=null)
        {
            GameSceneManager.instance.enemy.cardList_PlayerPassive.Remove(card_Enemy);

        }

        Destroy(cardIns_Player);
        Destroy(cardIns_Enemy);

    }
}
