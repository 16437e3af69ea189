/*
 * Picks a random subset of limbs when the player starts, wires their activate and deactivate
 * callbacks into two conveyor passes, and then fires the activate pass. ILimbConstructor supplies
 * the two callbacks. PlayerContextData bundles the sprite controller, movement component and
 * camera handed to every callback. Start creates both passes before injecting into them, as the
 * conveyor requires.
 */
using System.Collections.Generic;
using System.Linq;
using CytaRia.Scripts.Limbs;
using Cinemachine;
using UnityEngine;

namespace CytaRia.Scripts
{
    public interface ILimbConstructor
    {
        System.Action<PlayerContextData> GetActivatePass();
        System.Action<PlayerContextData> GetDeactivatePass();
    }

    public struct PlayerContextData
    {
        public PlayerSpriteController SpriteController;
        public UltimateCC.PlayerMain PlayerMovementMain;
        public CinemachineVirtualCamera VirtualCamera;
    }

    [RequireComponent(typeof(PlayerSpriteController))]
    public sealed class PlayerConstructor : MonoBehaviour
    {
        [SerializeField]
        private CinemachineVirtualCamera virtualCamera;
        
        private PlayerContextData m_ContextCached;
        private readonly Conveyor<PlayerContextData> m_Conveyor = new Conveyor<PlayerContextData>();
        /// <summary>
        /// Each of these three candidates is kept independently with probability one half in Start.
        /// </summary>
        private readonly List<ILimbConstructor> m_Limbs = new List<ILimbConstructor>
        {
            new AnimeEyeLimb(),
            new AngelWings(),
            new BlueEye()
        };

        void Start()
        {
            // The context is built once, so every pass receives the same component references
            // resolved at start.
            m_ContextCached = new PlayerContextData();
            m_ContextCached.SpriteController = GetComponent<PlayerSpriteController>();
            m_ContextCached.PlayerMovementMain = GetComponent<UltimateCC.PlayerMain>();
            m_ContextCached.VirtualCamera = virtualCamera;

            m_Conveyor.CreatePass("Activate");
            m_Conveyor.CreatePass("Deactivate");

            // A new Random.value is drawn for each limb, so anywhere from none to all three limbs
            // may be chosen. With none chosen, the passes run only their empty seed actions.
            foreach (ILimbConstructor limb in m_Limbs.Where(_ => Random.value >= 0.5f))
            {
                m_Conveyor.InjectPass("Activate", limb.GetActivatePass());
                m_Conveyor.InjectPass("Deactivate", limb.GetDeactivatePass());
            }

            Activate();
        }

        [ContextMenu("Activate")]
        public void Activate()
        {
            // Running this again from the context menu repeats every chosen limb's activation and
            // stacks its effects. Running it before Start throws, because the pass does not exist
            // yet.
            m_Conveyor.ActivatePass("Activate", m_ContextCached);
        }

        [ContextMenu("Deactivate")]
        public void Deactivate()
        {
            m_Conveyor.ActivatePass("Deactivate", m_ContextCached);
        }
    }
}
