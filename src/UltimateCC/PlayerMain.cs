using UnityEngine;

namespace UltimateCC
{
    /// <summary>
    /// The player's movement component; its PlayerData holds the jumps that limbs add to.
    /// </summary>
    public class PlayerMain : MonoBehaviour
    {
        public enum AnimName
        {
            Jump,
            ExtraJump1
        }

        public PlayerData PlayerData = new PlayerData();
    }
}
