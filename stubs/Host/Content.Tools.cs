// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// content the development tools read, which is not in the repository: the template enemy prefab
// the enemy maker copies, and the card view's name text where the card-image export looks for it.
// Art stays blank.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Content
    {
        static GameObject enemyTemplate;

        // Called by each scene build; what is already there (until the engine is reset) is kept.
        public static void RegisterTools()
        {
            if (enemyTemplate == null)
            {
                // Prefabs/EnemyPrefab: an enemy with its AI, its model and a preset of five empty
                // card folders, which EnemyPrefabMaker fills from the enemy sheet.
                Character enemy = SceneFile.Prefab<Character>("Prefabs/EnemyPrefab");
                enemy.ai = enemy.gameObject.AddComponent<AI>();
                SceneFile.Fill(enemy.ai);
                enemy.prefab_3D = (GameObject)Resources.Load("Models/Enemy_3D");
                enemy.preset = Preset(enemy.gameObject, PresetNameEnum.Null, enemy.prefab_3D);
                enemy.preset.nameIndex = 0;
                enemyTemplate = enemy.gameObject;
            }

            // The card view's name text sits at AniMom/Size/Text_Name, as in the card prefab.
            Text name = ((GameObject)Resources.Load("Prefabs/Card")).GetComponent<CardInfo>().nameText;
            if (name.transform.parent.name != "Size")
            {
                Transform aniMom = SceneFile.New("AniMom", name.transform.parent).transform;
                name.transform.SetParent(SceneFile.New("Size", aniMom).transform, false);
                name.gameObject.name = "Text_Name";
            }
        }
    }
}
