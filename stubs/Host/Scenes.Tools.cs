// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// development tools and mobile helpers the scenes hold, built with the game's own components as
// the editor would place them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildMainTools(MainSceneManager main, Transform canvas)
        {
        }

        static void BuildGameTools(GameSceneManager game, Transform canvas)
        {
        }
    }
}
