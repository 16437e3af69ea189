/*
 * Tests the sprite controller, three limbs and PlayerConstructor on a player from
 * Program.BuildScene, reading jumps, lens size and renderers back through PlayerContextData. Each
 * limb's activate delegate is called directly with the player. The constructor test instead runs
 * Start by reflection, then Activate and Deactivate, and follows how jumps and camera size build
 * up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CytaRia.Example;
using CytaRia.Scripts;
using CytaRia.Scripts.Limbs;
using UltimateCC;
using UnityEngine;
using Xunit;
using Handler = CytaRia.Scripts.PlayerSpriteController.SpriteHandler;
using JumpInfo = UltimateCC.PlayerData.JumpVariables.JumpInfo;

namespace CytaRia.Tests
{
    /// <summary>
    /// Each test runs on a player built by the example's scene setup.
    /// </summary>
    public class PlayerTests
    {
        /// <summary>
        /// Under the engine stand-in, this seed picks all three limbs.
        /// </summary>
        private const int k_AllLimbsSeed = 4;

        /// <summary>
        /// BuildScene loads a scene first, which empties the scene's object list, so a post-process
        /// clone left by an earlier test cannot satisfy GameObject.Find here.
        /// </summary>
        private readonly PlayerContextData m_Player = Program.BuildScene();

        private List<JumpInfo> Jumps => m_Player.PlayerMovementMain.PlayerData.Jump.Jumps;
        private float CameraSize => m_Player.VirtualCamera.m_Lens.OrthographicSize;

        private void AssertSprite(Handler handler, string name, int order)
        {
            // Assert.Single fails unless the handler holds exactly one renderer.
            SpriteRenderer renderer = Assert.Single(Program.Sprites(m_Player, handler));
            Assert.Equal(name, renderer.sprite.name);
            Assert.Equal(order, renderer.sortingOrder);
        }

        [Fact]
        public void AddSpriteHangsANewRendererUnderItsHandlerOnly()
        {
            m_Player.SpriteController.AddSprite(Handler.Eye, new Sprite { name = "eye" }, 2);

            Assert.Empty(Program.Sprites(m_Player, Handler.Base));
            Assert.Empty(Program.Sprites(m_Player, Handler.Wing));
            AssertSprite(Handler.Eye, "eye", 2);
        }

        [Fact]
        public void AngelWingsAddFiveSharedExtraJumpsAndAWing()
        {
            JumpInfo first = Jumps[0];
            float firstTime = first.JumpTime;

            // BuildScene adds one jump, so six means five more entries, all one shared JumpInfo
            // object; the first jump stays the same object with its values unchanged.
            new AngelWings().GetActivatePass()(m_Player);

            Assert.Equal(6, Jumps.Count);
            Assert.Same(first, Jumps[0]);
            Assert.Equal(PlayerMain.AnimName.Jump, first.Animation);
            Assert.Equal(firstTime, first.JumpTime);
            Assert.NotSame(first, Jumps[1]);
            Assert.All(Jumps.Skip(1), jump => Assert.Same(Jumps[1], jump));
            Assert.Equal(PlayerMain.AnimName.ExtraJump1, Jumps[1].Animation);
            Assert.Equal(0.5f, Jumps[1].JumpTime);
            AssertSprite(Handler.Wing, "angel_wings", 0);
        }

        [Fact]
        public void AnimeEyeAddsItsEyeAndPostProcess()
        {
            new AnimeEyeLimb().GetActivatePass()(m_Player);

            AssertSprite(Handler.Eye, "anime_eyes", 2);
            Assert.NotNull(GameObject.Find("AnimeEyePostProcess(Clone)"));
        }

        [Fact]
        public void BlueEyeDoublesTheCameraOnEachActivate()
        {
            float size = CameraSize;
            Action<PlayerContextData> activate = new BlueEye().GetActivatePass();

            activate(m_Player);
            AssertSprite(Handler.Eye, "blue_eye", 2);
            // From BuildScene's size of 5, one activate gives 10 and a second gives 20.
            Assert.Equal(size * 2, CameraSize);

            activate(m_Player);
            Assert.Equal(size * 4, CameraSize);
        }

        [Fact]
        public void ConstructorStacksActivateAndDeactivateOnlyLogs()
        {
            UnityEngine.Random.InitState(k_AllLimbsSeed);
            PlayerConstructor constructor = m_Player.SpriteController.GetComponent<PlayerConstructor>();
            float size = CameraSize;

            Program.Start(constructor);
            // Start is expected to take jumps from 1 to 6 and double the size once; Activate then
            // adds five more, giving 11, and doubles it again.
            Assert.Equal(6, Jumps.Count);
            Assert.Equal(size * 2, CameraSize);

            constructor.Activate();
            Assert.Equal(11, Jumps.Count);
            Assert.Equal(size * 4, CameraSize);

            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            // Console output is captured so the text written by Deactivate can be compared, then
            // restored before any assertion runs.
            Console.SetOut(log);
            constructor.Deactivate();
            Console.SetOut(console);

            Assert.Equal("[AnimeEyeLimb] Deactivate\n[AngelWings] Deactivate\n[BlueEye] Deactivate\n", log.ToString());
            Assert.Equal(11, Jumps.Count);
            Assert.Equal(size * 4, CameraSize);
            // Deactivate is expected to undo nothing: the jump count, camera size and the four eye
            // renderers left by Start and Activate all remain.
            Assert.Equal(4, Program.Sprites(m_Player, Handler.Eye).Length);
        }
    }
}
