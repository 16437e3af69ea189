/*
 * Checks the two button components: Exit should raise Application.quitting, and LoadScene should
 * make its scene the one SceneManager.GetActiveScene reports.
 */
using CytaRia.Scripts.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace CytaRia.Tests
{
    public class ComponentTests
    {
        [Fact]
        public void ExitRaisesQuitting()
        {
            bool quit = false;
            void OnQuit() => quit = true;
            Application.quitting += OnQuit;

            new GameObject("Exit").AddComponent<ExitComponent>().Exit();
            // Unsubscribing keeps the static quitting event from calling this handler in later
            // tests.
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
