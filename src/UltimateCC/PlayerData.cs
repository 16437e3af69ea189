using System;
using System.Collections.Generic;

namespace UltimateCC
{
    [Serializable]
    public class PlayerData
    {
        public JumpVariables Jump = new JumpVariables();

        [Serializable]
        public class JumpVariables
        {
            /// <summary>
            /// The first jump comes from the scene; each further entry is one more jump in the air.
            /// </summary>
            public List<JumpInfo> Jumps = new List<JumpInfo>();

            [Serializable]
            public class JumpInfo : ICloneable
            {
                public PlayerMain.AnimName Animation;
                public float JumpTime;

                /// <summary>
                /// A member-wise copy.
                /// </summary>
                public object Clone()
                {
                    return MemberwiseClone();
                }
            }
        }
    }
}
