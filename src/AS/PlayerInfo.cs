using System;
using UnityEngine;

namespace AS
{
    /// <summary>
    /// Class to hold the players data, id, name etc.
    /// </summary>
    [Serializable]
    public class PlayerInfo
    {
        /// <summary>
        /// The player's shirt number.
        /// </summary>
        public int number;
        public string name;
        public string nationality;
    }
}
