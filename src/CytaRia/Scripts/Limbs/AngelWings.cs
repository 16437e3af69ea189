/*
 * A limb whose activation attaches a wing sprite and appends five extra jumps. Each extra jump
 * copies the first jump entry, with the ExtraJump1 animation and a jump time of 0.5. Deactivation
 * only logs.
 */
using System;
using UnityEngine;
using UltimateCC;

namespace CytaRia.Scripts.Limbs
{
    public struct AngelWings : ILimbConstructor
    {
        private static void Activate(PlayerContextData context)
        {
            context.SpriteController.AddSprite(PlayerSpriteController.SpriteHandler.Wing, 
                Resources.Load<Sprite>("limbs/angel_wings"));

            PlayerData.JumpVariables jumpVariables = context.PlayerMovementMain.PlayerData.Jump;
            PlayerData.JumpVariables.JumpInfo newJumpInfo =
                (PlayerData.JumpVariables.JumpInfo)jumpVariables.Jumps[0].Clone();
            newJumpInfo.Animation = PlayerMain.AnimName.ExtraJump1;
            newJumpInfo.JumpTime = 0.5f;

            for (int i = 0; i < 5; i++)
            {
                // Each activation appends five more jumps, so activating twice adds ten.
                jumpVariables.Jumps.Add(newJumpInfo);
            }

            Debug.Log("[AngelWings] Activate");
        }

        private static void Deactivate(PlayerContextData context)
        {
            Debug.Log("[AngelWings] Deactivate");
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
