// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// game's training content, which is not in the repository. It stands for the training stage and
// stage image prefabs, the training enemy and the training sheet's rows: the least that lets
// training run, with the game's own components. Art stays blank.
using EnumList;
using UnityEngine;

namespace Host
{
    public static partial class Content
    {
        // The stages, one a sheet row: a basic stage the basic attack clears, an application stage
        // Recoil loses, and a tips page.
        static readonly int[][] TrainingCards = { new[] { 140 }, new[] { 12 }, new int[0] };

        static void RegisterTraining()
        {
            Enemy(EnemyNameEnum.Enemy_348_Training_0).ai.caseMany = 0;
            for (int i = 0; i < TrainingCards.Length; i++)
            {
                Training training = SceneFile.Prefab<Training>("Trainings/" + (TrainingNameEnum)(i + 1));
                training.playerPreset = Preset(training.gameObject, PresetNameEnum.Null, PlayerModel, TrainingCards[i]);
                training.playerPreset.maxHP = 0;
                SceneFile.Prefab<TrainingInfo>("Trainings_Image/" + (Training_ImageNameEnum)(i + 1));
            }
        }

        // TrainingSheet_Original: a row a stage, with the player's HP, the enemy and its HP.
        public static TrainingSheet_Original TrainingSheet()
        {
            TrainingSheet_Original sheet = SceneFile.Sheet<TrainingSheet_Original>();
            sheet.dataArray = new[]
            {
                TrainingRow(0, "Basic", "Cast the card in your first slot.", 10, 1),
                TrainingRow(1, "Application", "Some cards hurt their owner.", 1, 10),
                TrainingRow(2, "Tips", "Read the tips.", 10, 1),
            };
            return sheet;
        }

        static TrainingSheet_OriginalData TrainingRow(int index, string name, string description, int playerHP, int enemyHP)
        {
            TrainingSheet_OriginalData row = new TrainingSheet_OriginalData();
            SceneFile.Fill(row);
            row.Index = index;
            row.Trainingname = name;
            row.Trainingdescription = description;
            row.Playerhp = playerHP;
            row.Enemyindex = (int)EnemyNameEnum.Enemy_348_Training_0;
            row.Enemyhp = enemyHP;
            return row;
        }
    }
}
