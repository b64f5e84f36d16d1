// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// "Game" scene's card views, built with the game's own components: the card pack reward and the
// deck editor with its library.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildCardViews(GameSceneManager game, Transform canvas)
        {
            game.cardPack = SceneFile.Add<CardPack>("CardPack", canvas);
            for (int i = 0; i < 3; i++)
            {
                game.cardPack.pack3DList.Add(SceneFile.New("Pack3D_" + i, game.cardPack.transform, false));
            }
        }
    }
}
