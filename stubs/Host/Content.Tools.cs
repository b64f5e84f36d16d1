// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// content the development tools read, which is not in the repository: the template enemy prefab
// the enemy maker copies. Art stays blank.

namespace Host
{
    public static partial class Content
    {
        static void RegisterTools()
        {
            // Prefabs/EnemyPrefab: an enemy with its AI, its model and a preset of five empty card
            // folders, which EnemyPrefabMaker fills from the enemy sheet.
            Character enemy = SceneFile.Prefab<Character>("Prefabs/EnemyPrefab");
            enemy.ai = enemy.gameObject.AddComponent<AI>();
            SceneFile.Fill(enemy.ai);
            enemy.prefab_3D = enemyModel;
            enemy.preset = Preset(enemy.gameObject, PresetNameEnum.Null, enemy.prefab_3D);
            enemy.preset.nameIndex = 0;
        }
    }
}
