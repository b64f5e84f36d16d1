/*
 * Checks whether the card owner's health has fallen to about 35 percent of its maximum, and writes
 * that threshold into card text. Both methods take the player or the enemy from GameSceneManager
 * instead of using a reference held by the card.
 */
using UnityEngine;

public class Condition_HP : Condition
{

     public enum HPType
        {
            LowHP,
        }

    public HPType type;
    
    public Condition_HP() : base()
     {
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override bool CheckCondition(Card card)
    {
        switch(type)
        {
            case HPType.LowHP:
            {
                if (card.owner.isPlayer)
                {
                    // The casts to float avoid integer division, which would give 0 for any health
                    // below the maximum. With healthMax 100, health 35 gives 0.35 and passes, and
                    // 36 gives 0.36 and fails.
                    if ((float)GameSceneManager.instance.player.health / (float)GameSceneManager.instance.player.healthMax <= 0.351f) //35%
                    {
                        return true;
                    }
                }
                else
                {
                    if ((float)GameSceneManager.instance.enemy.health / (float)GameSceneManager.instance.enemy.healthMax <= 0.351f) //35%
                    {
                        return true;
                    }
                }
                break;
            }
            default :
            {
                break;
            }
        }
        return false;
    }

    /// <summary>
    /// Replaces every "()" in text with the threshold in parentheses. healthMax 100 gives 35.1,
    /// which is floored to 35, so "()" becomes "(35)". The type field is not consulted here.
    /// </summary>
    public override string Specialize(string text, bool isPlayer)
    {
        string _text = text;
        if (isPlayer)
        {
            _text = _text.Replace("()", "(" + Mathf.FloorToInt(GameSceneManager.instance.player.healthMax * 0.351f) + ")");
        }
        else
        {
            _text = _text.Replace("()", "(" + Mathf.FloorToInt(GameSceneManager.instance.enemy.healthMax * 0.351f) + ")");
        }
        return _text;
    }

}
