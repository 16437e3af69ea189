using System.Collections.Generic;
using System.Reflection;
using CytaRia.Scripts;
using CytaRia.Scripts.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace CytaRia.Tests
{
    public class ComponentTests
    {
        [Fact]
        public void AddSpriteHangsANewRendererUnderTheHandler()
        {
            GameObject player = new GameObject("Player");
            PlayerSpriteController controller = player.AddComponent<PlayerSpriteController>();
            List<Transform> handlers = new List<Transform>();
            foreach (string name in new[] { "Base", "Eye", "Wing" })
            {
                Transform handler = new GameObject(name).transform;
                handler.SetParent(player.transform, false);
                handlers.Add(handler);
            }
            typeof(PlayerSpriteController).GetField("handlers", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(controller, handlers);
            Sprite sprite = new Sprite();

            controller.AddSprite(PlayerSpriteController.SpriteHandler.Eye, sprite, 2);

            Assert.Equal(new[] { 0, 1, 0 }, handlers.ConvertAll(h => h.childCount));
            SpriteRenderer renderer = handlers[1].GetChild(0).GetComponent<SpriteRenderer>();
            Assert.Same(sprite, renderer.sprite);
            Assert.Equal(2, renderer.sortingOrder);
        }

        [Fact]
        public void ExitRaisesQuitting()
        {
            bool quit = false;
            void OnQuit() => quit = true;
            Application.quitting += OnQuit;

            new GameObject("Exit").AddComponent<ExitComponent>().Exit();
            Application.quitting -= OnQuit;

            Assert.True(quit);
        }

        [Fact]
        public void LoadSceneMakesItActive()
        {
            new GameObject("Load").AddComponent<LoadSceneComponent>().LoadScene("Level1");

            Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        }
    }
}
