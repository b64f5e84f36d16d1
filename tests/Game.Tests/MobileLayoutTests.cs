/*
 * Checks two mobile components once they start: Mobile_UISize adds its pos to the RectTransform's
 * anchored position and sets its scale on x and y, and Mobile_Camera gives the render texture at
 * SaveLoadManager's quality index to its camera and the general raw image, and turns Bloom off.
 */
using Host;
using Kino;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Mobile layout: UI offsets and scales, and the render texture picked by the quality option.
    public class MobileLayoutTests : GameTest
    {
        [Fact]
        public void UISizeOffsetsAndScalesOnStart()
        {
            Mobile_UISize size = SceneFile.Add<Mobile_UISize>("Panel");
            ((RectTransform)size.transform).anchoredPosition3D = new Vector3(100, 50, 0);
            size.pos = new Vector3(10, -5, 0);
            size.scale = 1.5f;

            // One frame lets Start run: (100, 50) plus (10, −5) gives (110, 45), and the z scale
            // stays 1.
            EnginePlayer.Frame();

            Assert.Equal(new Vector3(110, 45, 0), ((RectTransform)size.transform).anchoredPosition3D);
            Assert.Equal(new Vector3(1.5f, 1.5f, 1), size.transform.localScale);
        }

        [Fact]
        public void CameraRendersIntoTheTextureOfTheQualityOption()
        {
            StartMain();
            // Quality 1 selects the second of the two textures in textureList.
            SaveLoadManager.instance.qualityIndex = 1;
            GameObject camera = SceneFile.New("MobileCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<Bloom>();
            Mobile_Camera mobile = camera.AddComponent<Mobile_Camera>();
            mobile.textureList = new System.Collections.Generic.List<RenderTexture> { new RenderTexture(), new RenderTexture() };

            EnginePlayer.Frame();

            Assert.Same(mobile.textureList[1], camera.GetComponent<Camera>().targetTexture);
            // The same texture is shown on the game scene's general raw image, which is turned on.
            Assert.Same(mobile.textureList[1], GameSceneManager.instance.rawImage_MobileGeneral.texture);
            Assert.True(GameSceneManager.instance.rawImage_MobileGeneral.gameObject.activeSelf);
            Assert.False(camera.GetComponent<Bloom>().enabled);
        }
    }
}
