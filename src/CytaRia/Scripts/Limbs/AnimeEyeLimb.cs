/*
 * A limb whose activation adds an eye sprite at sorting order 2 and spawns a post-processing
 * prefab loaded from Resources. Deactivation only logs and leaves both in place.
 */
using System;
using CytaRia.Scripts;
using UnityEngine;

namespace CytaRia.Scripts.Limbs
{
    public struct AnimeEyeLimb : ILimbConstructor
    {
        private static void Activate(PlayerContextData context)
        {
            context.SpriteController.AddSprite(PlayerSpriteController.SpriteHandler.Eye, 
                Resources.Load<Sprite>("limbs/anime_eyes"),
                2);
            // Each activation instantiates another copy of the prefab, and no reference is kept
            // that could destroy it later.
            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Limbs/AnimeEyePostProcess"));

            Debug.Log("[AnimeEyeLimb] Activate");
        }

        private static void Deactivate(PlayerContextData context)
        {
            Debug.Log("[AnimeEyeLimb] Deactivate");
        }

        public Action<PlayerContextData> GetActivatePass()
        {
            return Activate;
        }
        public Action<PlayerContextData> GetDeactivatePass()
        {
            return Deactivate;
        }
    }
}
