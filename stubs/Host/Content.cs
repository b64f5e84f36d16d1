// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// game's content, which is not in the repository. It stands for the prefabs of the Resources
// folders (cards, the card view, seals) and the presets a scene holds, and for the rows of the
// data-sheet assets: the least that lets each job run, built with the game's own components and
// sheet classes. Art stays blank; the texts only say what they stand for.
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Host
{
    public static partial class Content
    {
        // One card: its sheet row (row position = index) and the components of its prefab.
        class CardRow
        {
            public int index;
            public CardType type;
            public int tier;
            public string name;
            public float casttime;
            public int castmany;
            public string[] effects;
            public int[] amounts;
            public string[] conditions; // one per line; "" for none
            public System.Action<GameObject> build;
        }

        static readonly CardRow[] Cards =
        {
            // Strike: two damage lines, the second paid for with HP (an overpay line).
            new CardRow
            {
                index = 11, type = CardType.A1, tier = 0, name = "Strike", casttime = 0.3f, castmany = 2,
                effects = new[] { "Deal (1) damage.", "Pay HP: deal (2) damage." }, amounts = new[] { 4, 6 },
                conditions = new[] { "", "PayHP" },
                build = go =>
                {
                    go.AddComponent<Card>();
                    Sub<Damage>(go).toTarget = true;
                    Sub<Damage>(go).toTarget = true;
                },
            },
            // Recoil: hits its own owner.
            new CardRow
            {
                index = 12, type = CardType.A1, tier = 0, name = "Recoil", casttime = 0.3f, castmany = 1,
                effects = new[] { "Take (1) damage." }, amounts = new[] { 5 }, conditions = new[] { "" },
                build = go =>
                {
                    Damage damage = go.AddComponent<Damage>();
                    damage.toOwner = true;
                    damage.toTarget = false;
                },
            },
            // Patch: the player chooses a slot, whose first used card is repaired.
            new CardRow
            {
                index = 13, type = CardType.A1, tier = 1, name = "Patch", casttime = 0.3f, castmany = 1,
                effects = new[] { "Choose a slot.", "Repair its first used card." }, amounts = new[] { 0, 0 },
                conditions = new[] { "", "" },
                build = go =>
                {
                    go.AddComponent<Card>();
                    SelectSlot select = Sub<SelectSlot>(go);
                    select.targetCard = Sub<Repair>(go);
                    select.type = SlotHelper.SlotSelectType.SelectSlot;
                },
            },
            // The basic attack an empty A1 slot falls back to.
            new CardRow
            {
                index = 140, type = CardType.A1, tier = -1, name = "Basic Attack", casttime = 0.3f, castmany = 1,
                effects = new[] { "Deal (1) damage." }, amounts = new[] { 2 }, conditions = new[] { "" },
                build = go => go.AddComponent<Damage>().toTarget = true,
            },
        };

        static T Sub<T>(GameObject go) where T : Card
        {
            T card = go.AddComponent<T>();
            card.isSub = true;
            return card;
        }

        // The player's and the enemies' models, which the presets and enemies name.
        public static GameObject PlayerModel { get; private set; }
        static GameObject enemyModel;

        // The Resources folders the content fills.
        public static void Register()
        {
            PlayerModel = Model("Player_3D");
            enemyModel = Model("Enemy_3D");
            foreach (CardRow row in Cards)
            {
                string member = CardMember(row.index);
                GameObject card = Resources.NewPrefab("Cards_Original/" + member);
                row.build(card);
                foreach (Card c in card.transform.GetComponents<Card>())
                {
                    SceneFile.Fill(c);
                }
            }
            CardView();

            Seal_CardType seal = SceneFile.Prefab<Seal_CardType>("Seals/" + SealNameEnum.Seal_0_A1D1);
            seal.nameIndex = 169;
            seal.descriptionIndex = 170;
            seal.alwaysType = CardType.A1;
            seal.ableList = new List<CardType> { CardType.A1, CardType.D1 };

            RegisterMap();
            RegisterBattle();
            RegisterTraining();
            RegisterTools();
        }

        static string CardMember(int index)
        {
            foreach (Card_OriginalNameEnum member in System.Enum.GetValues(typeof(Card_OriginalNameEnum)))
            {
                string[] parts = member.ToString().Split('_');
                if (parts.Length > 2 && parts[2] == index.ToString())
                {
                    return member.ToString();
                }
            }
            return null;
        }

        // Prefabs/Card: the card view (CardInfo) with the parts its code reads.
        static void CardView()
        {
            CardInfo info = SceneFile.Prefab<CardInfo>("Prefabs/Card");
            info.rect = info.GetComponent<RectTransform>();
            // The name text sits at AniMom/Size/Text_Name, where the card-image export looks for it.
            info.nameText.transform.SetParent(SceneFile.New("Size", SceneFile.New("AniMom", info.transform).transform).transform, false);
            info.nameText.gameObject.name = "Text_Name";
            info.cardHelper = SceneFile.Add<CardHelper>("CardHelper", info.transform);
            info.checker_CastCondition = SceneFile.Add<CardInfo_Checker>("Checker_CastCondition", info.transform);
            for (int i = 0; i < 5; i++)
            {
                info.checkerList.Add(SceneFile.Add<CardInfo_Checker>("Checker_" + i, info.transform));
                info.memoryButtonList.Add(SceneFile.New("MemoryButton_" + i, info.transform, false));
                info.memoryTextList.Add(SceneFile.Add<TextMeshProUGUI>("MemoryText_" + i, info.transform));
                info.memoryAnimList.Add(SceneFile.Add<Animator>("MemoryAnim_" + i, info.transform));
                info.castManyImageList.Add(SceneFile.Add<UnityEngine.UI.Image>("CastMany_" + i, info.transform));
                info.castManyAnimList.Add(SceneFile.Add<Animator>("CastManyAnim_" + i, info.transform));
            }
        }

        // CardSheet_Original: one row per index up to the highest card; rows without a card are
        // sub rows that no pack draws.
        public static CardSheet_Original CardSheet(SaveLoadManager.LanguageEnum language)
        {
            CardSheet_Original sheet = SceneFile.Sheet<CardSheet_Original>();
            int count = 0;
            foreach (CardRow row in Cards)
            {
                count = Mathf.Max(count, row.index + 1);
            }
            sheet.dataArray = new CardSheet_OriginalData[count];
            for (int i = 0; i < count; i++)
            {
                CardSheet_OriginalData data = new CardSheet_OriginalData { Index = i, CONCEPTTYPE = ConceptType.Sub, Cardtype2 = "", Cardname = "", Castcondition = "" };
                string[] effects = new string[5];
                int[] amounts = new int[5];
                string[] conditions = new string[5];
                CardRow row = System.Array.Find(Cards, r => r.index == i);
                if (row != null)
                {
                    data.CONCEPTTYPE = ConceptType.Basic;
                    data.CARDTYPE = row.type;
                    data.Tier = row.tier;
                    data.Cardname = row.name + (language == SaveLoadManager.LanguageEnum.English ? "" : " (" + language + ")");
                    data.Casttime = row.casttime;
                    data.Castmany = row.castmany;
                    row.effects.CopyTo(effects, 0);
                    row.amounts.CopyTo(amounts, 0);
                    row.conditions.CopyTo(conditions, 0);
                }
                data.Effect1 = effects[0] ?? ""; data.Amount1 = amounts[0]; data.Condition1 = new[] { conditions[0] ?? "" };
                data.Effect2 = effects[1] ?? ""; data.Amount2 = amounts[1]; data.Condition2 = new[] { conditions[1] ?? "" };
                data.Effect3 = effects[2] ?? ""; data.Amount3 = amounts[2]; data.Condition3 = new[] { conditions[2] ?? "" };
                data.Effect4 = effects[3] ?? ""; data.Amount4 = amounts[3]; data.Condition4 = new[] { conditions[3] ?? "" };
                data.Effect5 = effects[4] ?? ""; data.Amount5 = amounts[4]; data.Condition5 = new[] { conditions[4] ?? "" };
                sheet.dataArray[i] = data;
            }
            return sheet;
        }

        // TranslationSheet_Original: rows by position; the rows the screens show have a text in
        // each language.
        static readonly Dictionary<int, string> Texts = new Dictionary<int, string>
        {
            { 1, "Chapter 1" }, { 2, "Chapter 2" }, { 3, "Chapter 3" }, { 4, "Chapter 4" }, { 5, "Chapter 5" },
            { 6, "Chapter 1 description" }, { 7, "Chapter 2 description" }, { 8, "Chapter 3 description" },
            { 9, "Chapter 4 description" }, { 10, "Chapter 5 description" },
            { 11, "Eins preset 1" }, { 12, "Eins preset 2" }, { 17, "Eins preset 1 description" }, { 18, "Eins preset 2 description" },
            { 142, "Sector 1" }, { 143, "Sector 2" }, { 144, "Sector 3" },
            { 157, "Eins description" }, { 161, "Story" }, { 162, "Standard" },
            { 166, "Eins" }, { 167, "Dos" }, { 168, "Null" },
            { 169, "Seal A1" }, { 170, "Packs hold A1 and D1 cards." },
            { 171, "Chapter 1 begins." }, { 172, "Chapter 1 ends." }, { 173, "Slime" },
        };

        public static TranslationSheet_Original TranslationSheet()
        {
            TranslationSheet_Original sheet = SceneFile.Sheet<TranslationSheet_Original>();
            sheet.dataArray = new TranslationSheet_OriginalData[174];
            for (int i = 0; i < sheet.dataArray.Length; i++)
            {
                Texts.TryGetValue(i, out string text);
                sheet.dataArray[i] = new TranslationSheet_OriginalData
                {
                    Type = "", Index = i, English = text ?? "",
                    Korean = text == null ? "" : "[ko] " + text,
                    Simplifiedchinese = text == null ? "" : "[zh] " + text,
                };
            }
            return sheet;
        }

        // The condition objects a scene's ConditionManager holds, each named as its sheet row, and
        // the rows (the reference sheet and one per language; the card sheets name conditions the
        // same way in every language).
        public static void Conditions(ConditionManager conditions)
        {
            Condition_PayHP payHP = SceneFile.Add<Condition_PayHP>("PayHP", conditions.conditionFolder.transform);
            payHP.need = 1;
            payHP.isNoInfo = true;
            conditions.originalCondition_Refrence = ConditionSheet();
            for (int i = 0; i < 3; i++)
            {
                conditions.originalConditionList.Add(ConditionSheet());
            }
        }

        static ConditionSheet_Original ConditionSheet()
        {
            ConditionSheet_Original sheet = SceneFile.Sheet<ConditionSheet_Original>();
            sheet.dataArray = new[]
            {
                new ConditionSheet_OriginalData { Index = 0, Conditionname = "Pay HP", Descriptionleftside = "", Descriptionrightside = "" },
            };
            return sheet;
        }

        // The presets of the three characters' folders (Eins, Dos, Null). Eins holds its default
        // and a second preset; the other two are reached only with the full version.
        public static void Presets(List<GameObject> folders)
        {
            Preset(folders[0], PresetNameEnum.Preset_0_EinsDefault, PlayerModel, 11, 13);
            Preset(folders[0], PresetNameEnum.Preset_1_EinsTime, PlayerModel, 11);
        }

        // A preset whose card folders hold the given cards, one a folder from the first on.
        public static Preset Preset(GameObject folder, PresetNameEnum name, GameObject model, params int[] cards)
        {
            Preset preset = SceneFile.Add<Preset>(name.ToString(), folder.transform);
            preset.nameEnum = name;
            preset.nameIndex = 166;
            preset.maxHP = 30;
            preset.startingBouns = 1;
            preset.seal = SealNameEnum.Seal_0_A1D1;
            preset.player_3D = model;
            for (int i = 0; i < 5; i++)
            {
                GameObject folderObject = SceneFile.New("Folder_" + i, preset.transform);
                preset.folderList.Add(folderObject);
                if (i < cards.Length)
                {
                    SceneFile.New(CardMember(cards[i]), folderObject.transform).AddComponent<Card>();
                }
            }
            return preset;
        }
    }
}
