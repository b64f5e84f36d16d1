/*
 * Tests start a chapter-0 run through GameTest, dismiss the start cut-scene with a mouse press and
 * release, and read the map from MapManager.instance. ContinueWithVisits writes a save by hand: a
 * fixed seed, the visited node indices and the current node. It then reloads "Main" and presses
 * Continue, so the map is regenerated from that seed. The Start and Quest constants hold only for
 * that seed. Assertions then read node flags, the situation panel and saved PlayerPrefs keys.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI.Extensions.Examples;
using Xunit;

namespace Game.Tests
{
    // Map generation, the start cut-scene, walking to an event and its reward, and
    // continuing a saved run.
    public class MapTests : GameTest
    {
        // With seed 5, chapter 0's map has its start node at 0 and a quest node at 8 beside it.
        const int Seed = 5, Start = 0, Quest = 8;

        [Fact]
        public void NewRunGeneratesTheMapAndRevealsItAfterTheCutScene()
        {
            StartNewRun();

            MapManager map = MapManager.instance;
            // These counts and kinds rest on the seed that GameTest's fixed generator start gives
            // every new run.
            Assert.Equal(12, map.nodeList.Count);
            Assert.Single(map.nodeList, n => n.nodeNameEnum == NodeNameEnum.Node_2_Start);
            Assert.Single(map.nodeList, n => n.nodeNameEnum == NodeNameEnum.Node_1_Boss);
            Assert.Contains(map.nodeList, n => n.nodeNameEnum == NodeNameEnum.Node_4_MiddleBoss);
            Assert.Contains(map.nodeList, n => n.nodeNameEnum == NodeNameEnum.Node_6_Lab);
            Assert.NotEmpty(map.lineList);
            Assert.NotEmpty(map.areaList);
            CutScene cutScene = GameSceneManager.instance.cutSceneIns.GetComponent<CutScene>();
            Assert.True(cutScene != null);

            EnginePlayer.SetMouseButtonDown(0);
            EnginePlayer.Frame();
            EnginePlayer.SetMouseButtonUp(0);
            // The press and release dismiss the cut-scene. The 8 seconds let it go and the start
            // node become enterable.
            EnginePlayer.RunSeconds(8);

            // == is used rather than Assert.Null because UnityEngine.Object's equality treats a
            // destroyed object as null.
            Assert.True(cutScene == null);
            Assert.True(map.nodeList.Single(n => n.nodeNameEnum == NodeNameEnum.Node_2_Start).isAble);
        }

        // A line redrawn while no stretch runs, within the stretch time, reaches its end node as
        // the map's own lines do.
        [Fact]
        public void LineDrawnWithoutAStretchReachesItsEndNode()
        {
            StartNewRun();
            EnginePlayer.SetMouseButtonDown(0);
            EnginePlayer.Frame();
            EnginePlayer.SetMouseButtonUp(0);
            EnginePlayer.RunSeconds(8);
            MapManager map = MapManager.instance;
            Map_Line drawn = map.lineList.First(l => l.isVisible);
            Map_Line line = Object.Instantiate(Resources.Load("Prefabs/Line") as GameObject, map.lineFolder.transform).GetComponent<Map_Line>();
            line.node_Start = drawn.node_Start;
            line.node_End = drawn.node_End;
            // With effectTime 100, a stretch would still be far from its end after one frame.
            // Matching Points shows that SetTransform places the line at once.
            line.lineConnector.effectTime = 100;

            line.SetTransform();
            EnginePlayer.Frame();

            Assert.Equal(drawn.lineRenderer.Points, line.lineRenderer.Points);
        }

        [Fact]
        public void EventNodeShowsItsSituationAndGivesItsReward()
        {
            ContinueWithVisits(Start);
            MapManager map = MapManager.instance;
            Map_Node boss = map.nodeList.Single(n => n.nodeNameEnum == NodeNameEnum.Node_1_Boss);

            // A boss click from the start leaves the situation panel closed, while the quest node
            // beside the start opens it.
            boss.OnPointerClick(null);
            EnginePlayer.Frame();
            Assert.False(SituationManager.instance.situationFolder.activeSelf);

            map.nodeList[Quest].OnPointerClick(null);
            EnginePlayer.Frame();
            SituationInfo info = SituationManager.instance.nowSituationInfo;
            Assert.True(SituationManager.instance.situationFolder.activeSelf);
            Assert.Equal("A traveller asks for help.", info.text_Main.text);

            // After 2 seconds, response 0 has closed the situation. It has also added 1 to
            // hpBouns, turned the map's day to night, marked the quest done and saved it as the
            // second visit, V_1.
            info.ResponseButton(0);
            EnginePlayer.RunSeconds(2);

            Assert.False(SituationManager.instance.situationFolder.activeSelf);
            Assert.Equal(1, map.hpBouns);
            Assert.Equal(Timeline_Map.DayType.Night, map.timeline_Map.GetDayType());
            Assert.True(map.nodeList[Quest].isDone);
            Assert.Equal(Quest, PlayerPrefs.GetInt("V_1"));
        }

        [Fact]
        public void ContinueRegeneratesTheMapAndMarksTheVisitedNodes()
        {
            ContinueWithVisits(Start, Quest);

            MapManager map = MapManager.instance;
            Assert.True(SaveLoadManager.instance.isLoading == false);
            Assert.Equal(NodeNameEnum.Node_2_Start, map.nodeList[Start].nodeNameEnum);
            Assert.Equal(NodeNameEnum.Node_5_Quest, map.nodeList[Quest].nodeNameEnum);
            Assert.True(map.nodeList[Start].isDone);
            Assert.True(map.nodeList[Quest].isDone);
            // Every neighbour of the last visited node that is not yet done is enterable again
            // after the reload.
            Assert.All(map.nodeList[Quest].linkedNodeList.Where(n => !n.isDone), n => Assert.True(n.isAble));
            Assert.False(SituationManager.instance.situationFolder.activeSelf);
        }

        // A chapter-0 run, saved by the game as it starts, whose listed nodes were then visited,
        // continued from the main menu.
        static void ContinueWithVisits(params int[] visited)
        {
            StartNewRun();
            // Seed 5 overwrites the run's drawn seed, so the regenerated map puts Start and Quest
            // at the indices the constants name.
            PlayerPrefs.SetInt("seed", Seed);
            PlayerPrefs.SetInt("count_V", visited.Length);
            for (int i = 0; i < visited.Length; i++)
            {
                PlayerPrefs.SetInt("V_" + i, visited[i]);
            }
            // The last visited index is saved as the node the run stands on.
            PlayerPrefs.SetInt("nodeIndex", visited[visited.Length - 1]);
            SceneManager.LoadScene("Main");
            EnginePlayer.Frame();

            MainSceneManager.instance.ContinueButton();
            EnginePlayer.Frame();
            // Eight seconds let the continued run load. The assert only checks that Continue
            // reached the Game scene.
            EnginePlayer.RunSeconds(8);

            Assert.Equal("Game", SceneManager.GetActiveScene().name);
        }
    }
}
