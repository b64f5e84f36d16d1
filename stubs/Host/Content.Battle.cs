// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// game's battle content, which is not in the repository. It stands for the enemy and character
// model prefabs, the timeline and damage-text prefabs of the Resources folders and the enemy
// sheet's rows: the least that lets a battle run, with the game's own components. Art, animation
// and sound stay blank.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Content
    {
        static void RegisterBattle()
        {
            // The enemy of chapter 0's map: its AI and a preset whose first folder holds Strike.
            Enemy(EnemyNameEnum.Enemy_1_SlimeBlue_level1, 11);

            SecondBlock block = SceneFile.Prefab<SecondBlock>("Prefabs/SecondBlock");
            block.rect = block.GetComponent<RectTransform>();
            SecondBlockHelper helper = SceneFile.Prefab<SecondBlockHelper>("Prefabs/SecondBlockHelper");
            helper.rect = helper.GetComponent<RectTransform>();
            DamageText text = SceneFile.Prefab<DamageText>("Prefabs/DamageText");
            text.effectTime = 0.5f;
        }

        public static Character Enemy(EnemyNameEnum name, params int[] cards)
        {
            Character enemy = SceneFile.Prefab<Character>("Enemys/" + name);
            enemy.ai = enemy.gameObject.AddComponent<AI>();
            SceneFile.Fill(enemy.ai);
            enemy.ai.caseMany = 50;
            enemy.prefab_3D = enemyModel;
            enemy.preset = Preset(enemy.gameObject, PresetNameEnum.Null, enemy.prefab_3D, cards);
            enemy.preset.nameIndex = 0;
            return enemy;
        }

        // A character's model prefab: blank, with the CharacterInfo a battle reads (an animator on a
        // child, a trigger set per card type, "Hit", and "Util" for a card aimed at its owner).
        static GameObject Model(string name)
        {
            GameObject model = Resources.NewPrefab("Models/" + name);
            CharacterInfo info = model.AddComponent<CharacterInfo>();
            info.anim = SceneFile.Add<Animator>("Model", model.transform);
            foreach (CardType type in System.Enum.GetValues(typeof(CardType)))
            {
                info.animInfoList.Add(AnimInfo(type, ""));
                info.animInfoList.Add(AnimInfo(type, "Util"));
            }
            info.animInfoList.Add(AnimInfo(CardType.Null, "Hit"));
            foreach (Card.EffectPosType type in System.Enum.GetValues(typeof(Card.EffectPosType)))
            {
                info.effectPosList.Add(new CharacterInfo.EffectPosInfo { type = type, target = SceneFile.New(type.ToString(), model.transform) });
            }
            return model;
        }

        static CharacterInfo.AnimInfo AnimInfo(CardType type, string specialType)
        {
            string trigger = specialType == "" ? type.ToString() : specialType;
            return new CharacterInfo.AnimInfo
            {
                cardType = type, specialType = specialType, castAnimName = trigger + "_Cast",
                triggerList_Cast = new List<string> { trigger + "_Cast" }, triggerList_Work = new List<string> { trigger + "_Work" },
            };
        }

        // EnemySheet_Original: a row for each enemy, with its name row and its aggression.
        public static EnemySheet_Original EnemySheet()
        {
            EnemySheet_Original sheet = SceneFile.Sheet<EnemySheet_Original>();
            EnemySheet_OriginalData slime = new EnemySheet_OriginalData();
            SceneFile.Fill(slime);
            slime.Index = 1;
            slime.Enemynameindex = 173;
            slime.Enemyname = "SlimeBlue";
            slime.Lv = 1;
            slime.HP = 30;
            slime.Casemany = 50;
            slime.Slot0 = "Strike";
            sheet.dataArray = new[] { slime };
            return sheet;
        }
    }
}
