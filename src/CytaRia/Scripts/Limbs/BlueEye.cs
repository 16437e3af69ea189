/*
 * A limb whose activation adds an eye sprite at sorting order 2 and doubles the virtual camera's
 * orthographic size, widening the view. Deactivation only logs.
 */
using System;
using UnityEngine;

namespace CytaRia.Scripts.Limbs
{
    public struct BlueEye : ILimbConstructor
    {
        private static void Activate(PlayerContextData context)
        {
            context.SpriteController.AddSprite(PlayerSpriteController.SpriteHandler.Eye, 
                Resources.Load<Sprite>("limbs/blue_eye"),
                2);

            // The doubling compounds: activating twice makes the size four times the original, for
            // example 5 becomes 20.
            context.VirtualCamera.m_Lens.OrthographicSize *= 2;

            Debug.Log("[BlueEye] Activate");
        }

        private static void Deactivate(PlayerContextData context)
        {
            Debug.Log("[BlueEye] Deactivate");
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
