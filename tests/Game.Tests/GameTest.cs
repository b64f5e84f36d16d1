using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Every test starts from an empty engine, an empty save (prefs files in a scratch folder) and
    // the engine's generator seeded alike, so a new run draws the same seed each time.
    public abstract class GameTest : IDisposable
    {
        protected static readonly string Folder = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);

        protected GameTest()
        {
            System.Environment.SetEnvironmentVariable("UNITY_STANDIN_PLAYERPREFS", Path.Combine(Folder, "playerprefs.txt"));
            System.Environment.SetEnvironmentVariable("FILEBASEDPREFS_PATH", Path.Combine(Folder, "filebasedprefs.txt"));
            System.Environment.SetEnvironmentVariable("COGNITO_DATASET_DIR", Path.Combine(Folder, "cognito"));
            EnginePlayer.Reset();
            UnityEngine.Random.InitState(1);
            PlayerPrefs.DeleteAll();
            FileBasedPrefs.DeleteAll();
            if (Directory.Exists(Path.Combine(Folder, "cognito")))
            {
                Directory.Delete(Path.Combine(Folder, "cognito"), true);
            }
        }

        // Starts the game as the host does: the "Main" scene and its first frame.
        protected static void StartMain()
        {
            Scenes.Register();
            EnginePlayer.LoadFirstScene("Main");
            EnginePlayer.Frame();
        }

        // A new chapter-0 run, from the chapter screen into the "Game" scene and its first frame.
        protected static void StartNewRun()
        {
            StartMain();
            MainSceneManager.instance.StoryButton();
            MainSceneManager.instance.ToGameSceneButton();
            EnginePlayer.Frame();
        }

        public void Dispose()
        {
            EnginePlayer.Reset();
        }
    }
}
