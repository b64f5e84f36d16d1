using UnityEngine;

namespace Game.Tests
{
    // A battle at chapter 0's start node, played with the keys as the player does.
    public abstract class BattleTest : GameTest
    {
        protected GameSceneManager game;

        // A new chapter-0 run, its start cut-scene clicked away, the start node clicked, and the
        // battle run up to the player's first turn.
        protected void StartBattle()
        {
            StartNewRun();
            Click();
            EnginePlayer.RunSeconds(8);
            MapManager.instance.nodeList.Find(n => n.nodeNameEnum == NodeNameEnum.Node_2_Start).OnPointerClick(null);
            game = GameSceneManager.instance;
            WaitForTurn(true);
        }

        protected static void Click()
        {
            EnginePlayer.SetMouseButtonDown(0);
            EnginePlayer.Frame();
            EnginePlayer.SetMouseButtonUp(0);
            EnginePlayer.Frame();
        }

        protected static void Key(KeyCode key)
        {
            EnginePlayer.PressKey(key);
            EnginePlayer.Frame();
            EnginePlayer.ReleaseKey(key);
            EnginePlayer.Frame();
        }

        // Runs frames until that side holds the turn and the flow has nothing left to do.
        protected void WaitForTurn(bool isPlayer)
        {
            for (int i = 0; i < 100 && game.isBattleNow && (!(isPlayer ? game.player : game.enemy).isTurn || !TimeManager.instance.nowFlow.IsNextAbleCheck()); i++)
            {
                EnginePlayer.RunSeconds(0.1f);
            }
        }

        // The player passes; the enemy takes its turn, then the player's next turn comes.
        protected void Pass()
        {
            Key(KeyCode.Space);
            WaitForTurn(false);
            WaitForTurn(true);
        }

        // Strike from the first slot: its pay line chosen (key 2) or not, then confirmed.
        protected void CastStrike(bool isPaid)
        {
            Key(KeyCode.Q);
            EnginePlayer.RunSeconds(0.3f);
            if (isPaid)
            {
                Key(KeyCode.Alpha2);
            }
            Key(KeyCode.Q);
            for (int i = 0; i < 50 && (TimeManager.instance.isSlotWorkNow || !TimeManager.instance.nowFlow.IsNextAbleCheck()); i++)
            {
                EnginePlayer.RunSeconds(0.2f);
            }
        }

        // Strike paid every turn until the enemy falls, then the frames up to the reward.
        protected void WinBattle()
        {
            for (int turn = 0; turn < 5 && game.isBattleNow; turn++)
            {
                CastStrike(true);
                Pass();
            }
            EnginePlayer.RunSeconds(3);
        }
    }
}
