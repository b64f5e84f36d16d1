// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// game's map content, which is not in the repository. It stands for the map, node, line and area
// prefabs, the situation (event) prefabs and sheet rows and the cut-scenes of the Resources
// folders: the least that lets the map jobs run, with the game's own components. Art stays blank.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.UI.Extensions.Examples;

namespace Host
{
    public static partial class Content
    {
        static void RegisterMap()
        {
            // Chapter 0's start map; its boss ends the run. Training generates a map too and hides it.
            Map(MapNameEnum.Map_1_Story1Sector1, -1);
            Map(MapNameEnum.Map_37_Training, -1);

            Map_Node node = SceneFile.Prefab<Map_Node>("Prefabs/Node");
            node.rect = node.GetComponent<RectTransform>();
            node.size = 65;

            GameObject lineObject = Resources.NewPrefab("Prefabs/Line");
            Map_Line line = lineObject.AddComponent<Map_Line>();
            line.lineRenderer = lineObject.AddComponent<UILineRenderer>();
            line.lineConnector = lineObject.AddComponent<UILineConnector>();
            SceneFile.Fill(line);
            SceneFile.Fill(line.lineConnector);

            Map_Area area = SceneFile.Prefab<Map_Area>("Prefabs/Area");
            HullDelaunayVoronoi.AreaDelaunay2D delaunay = area.gameObject.AddComponent<HullDelaunayVoronoi.AreaDelaunay2D>();
            SceneFile.Fill(delaunay);
            delaunay.map_Area = area;
            area.delaunay = delaunay;
            delaunay.isNeedJitterList = new List<bool> { true, true, true };
            delaunay.standardLength = 100;
            delaunay.widthMin = 10;
            delaunay.widthMax = 20;
            delaunay.heightMin = 10;
            delaunay.heightMax = 20;

            // Events: the default situation and its result panel.
            SceneFile.Prefab<Situation_Default>("Situations/" + SituationNameEnum.Situation_0_Default);
            SituationInfo info = SceneFile.Prefab<SituationInfo>("Prefabs/SituationInfo_Result");
            info.textList_Option.Add(SceneFile.Add<Text>("Option_0", info.transform));
            info.buttonList.Add(SceneFile.New("Button_0", info.transform));

            // Chapter 0's cut-scenes: one page each.
            CutScene(CutsceneNameEnum.CutScene_1_Story1Start, false);
            CutScene(CutsceneNameEnum.CutScene_2_Story1End, true);

            // HP and pack rewards fly along the card-use line effect.
            BezierEffector bezier = ((GameObject)Resources.Load("Effects/" + EffectNameEnum.Effect_33_CardUseLineEffect)).AddComponent<BezierEffector>();
            SceneFile.Fill(bezier);
            bezier.EffectTime = 0.5f;
        }

        static void Map(MapNameEnum name, int nextMapIndex)
        {
            Map map = SceneFile.Prefab<Map>("Maps/" + name);
            map.mapLevel = 0;
            map.nextMapIndex = nextMapIndex;
            map.nodeMany = 12;
            map.xSize = 1000;
            map.ySize = 600;
            map.dayLength_Day = 3;
            map.dayLength_Night = 3;
            map.turnTime_Player = 2;
            map.turnTime_Enemy = 2;
            map.ableEnemyList.Add(EnemyNameEnum.Enemy_1_SlimeBlue_level1);
            map.ableEliteList.Add(EnemyNameEnum.Enemy_1_SlimeBlue_level1);
            map.ableBossList.Add(EnemyNameEnum.Enemy_1_SlimeBlue_level1);
            map.skyPrefab = SceneFile.New("Sky", map.transform);
            map.skyPrefab.AddComponent<Animator>();
            map.cloudPrefab = SceneFile.New("Cloud", map.transform);
            map.cloudPrefab.AddComponent<Animator>();
            map.areaInfoList.Add(new AreaInfo
            {
                sprite = new Sprite { name = "Area" },
                backGroundPrefab_Day = SceneFile.New("Background_Day", map.transform),
                backGroundPrefab_Night = SceneFile.New("Background_Night", map.transform),
            });
        }

        static void CutScene(CutsceneNameEnum name, bool isEnd)
        {
            CutScene cutScene = SceneFile.Prefab<CutScene>("CutScenes/" + name);
            cutScene.isEnd = isEnd;
            cutScene.cutSceneMany = 1;
            cutScene.textTranslationList.Add(isEnd ? 172 : 171);
            cutScene.gameObject.AddComponent<TMPro.TextMeshProUGUI>();
            cutScene.gameObject.AddComponent<Translater>();
        }

        // SituationSheet_Original: Result rows for the quest (Basic), the chest (1), the lab by day
        // and by night (3, 4) and the visit after the elite (33).
        public static SituationSheet_Original SituationSheet()
        {
            SituationSheet_Original sheet = SceneFile.Sheet<SituationSheet_Original>();
            sheet.dataArray = new[]
            {
                Situation(0, "Basic", 0, "A traveller asks for help.", "Help", "HP1", "Day2"),
                Situation(1, "", 1, "A chest lies open.", "Take it", "CardPack1"),
                Situation(2, "", 3, "The lab is quiet by day.", "Rest", "HP1"),
                Situation(3, "", 4, "The lab is dark by night.", "Rest", "Day1"),
                Situation(4, "", 33, "The elite has fallen.", "Go on", ""),
            };
            return sheet;
        }

        static SituationSheet_OriginalData Situation(int index, string concept, int situationIndex, string text, string option, params string[] rewards)
        {
            SituationSheet_OriginalData row = new SituationSheet_OriginalData();
            SceneFile.Fill(row);
            row.Index = index;
            row.Concepttype = concept;
            row.Situationindex = situationIndex;
            row.SITUATIONTYPE = SituationType.Result;
            row.Situationtext = text;
            row.Maintext = text;
            row.Option1 = option;
            row.Rewardtype = rewards;
            return row;
        }
    }
}
