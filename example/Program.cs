using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cinemachine;
using CytaRia.Scripts;
using CytaRia.Scripts.Utils;
using UltimateCC;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CytaRia.Example
{
    /// <summary>
    /// Does the engine's part: builds the player as its scene would, starts it, then makes the
    /// context-menu and button calls, printing what each step changed.
    /// Arguments: [seed] [scene to load].
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length > 0)
                UnityEngine.Random.InitState(int.Parse(args[0]));

            PlayerContextData player = BuildScene();
            PlayerConstructor constructor = player.SpriteController.GetComponent<PlayerConstructor>();
            Report("scene built", player);
            Start(constructor);
            Report("Start", player);
            constructor.Activate();
            Report("Activate", player);
            constructor.Deactivate();
            Report("Deactivate", player);

            new GameObject("LoadButton").AddComponent<LoadSceneComponent>().LoadScene(args.Length > 1 ? args[1] : "Level1");
            Console.WriteLine($"-- active scene: {SceneManager.GetActiveScene().name}");
            Application.quitting += () => Console.WriteLine("-- the player quit");
            new GameObject("ExitButton").AddComponent<ExitComponent>().Exit();
        }

        /// <summary>
        /// Loads an empty scene and fills it as the player's scene would: a virtual camera, and the
        /// player with its Base, Eye and Wing handlers, one first jump, and that camera.
        /// </summary>
        public static PlayerContextData BuildScene()
        {
            SceneManager.LoadScene("Player");
            CinemachineVirtualCamera camera = new GameObject("Camera").AddComponent<CinemachineVirtualCamera>();
            camera.m_Lens.OrthographicSize = 5;

            GameObject player = new GameObject("Player");
            PlayerSpriteController spriteController = player.AddComponent<PlayerSpriteController>();
            List<Transform> handlers = new List<Transform>();
            foreach (PlayerSpriteController.SpriteHandler handler in Enum.GetValues<PlayerSpriteController.SpriteHandler>())
            {
                handlers.Add(new GameObject(handler.ToString()).transform);
                handlers[^1].SetParent(player.transform, false);
            }
            Serialize(spriteController, "handlers", handlers);

            PlayerMain main = player.AddComponent<PlayerMain>();
            main.PlayerData.Jump.Jumps.Add(new PlayerData.JumpVariables.JumpInfo
            {
                Animation = PlayerMain.AnimName.Jump,
                JumpTime = 0.3f
            });
            Serialize(player.AddComponent<PlayerConstructor>(), "virtualCamera", camera);

            return new PlayerContextData
            {
                SpriteController = spriteController,
                PlayerMovementMain = main,
                VirtualCamera = camera
            };
        }

        /// <summary>
        /// Calls a script's private Start, as the engine does.
        /// </summary>
        public static void Start(MonoBehaviour script)
        {
            script.GetType().GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(script, null);
        }

        /// <summary>
        /// Sets a private serialized field, as the engine's scene loader does.
        /// </summary>
        private static void Serialize(object script, string field, object value)
        {
            script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);
        }

        /// <summary>
        /// The sprite renderers hung under one of the player's handlers.
        /// </summary>
        public static SpriteRenderer[] Sprites(PlayerContextData player, PlayerSpriteController.SpriteHandler handler)
        {
            Transform parent = player.SpriteController.transform.GetChild((int)handler);
            return Enumerable.Range(0, parent.childCount)
                .Select(i => parent.GetChild(i).GetComponent<SpriteRenderer>()).ToArray();
        }

        private static void Report(string step, PlayerContextData player)
        {
            Console.WriteLine($"-- after {step}: {player.PlayerMovementMain.PlayerData.Jump.Jumps.Count} jumps, " +
                $"camera size {player.VirtualCamera.m_Lens.OrthographicSize}, " +
                $"post-process instantiated: {GameObject.Find("AnimeEyePostProcess(Clone)") != null}");
            foreach (PlayerSpriteController.SpriteHandler handler in Enum.GetValues<PlayerSpriteController.SpriteHandler>())
            {
                Console.WriteLine($"   {handler}: " + string.Join(", ",
                    Sprites(player, handler).Select(r => $"{r.sprite.name} (order {r.sortingOrder})")));
            }
        }
    }
}
