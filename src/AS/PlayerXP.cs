using System;
using UnityEngine;
namespace AS
{
    /// <summary>
    /// Controls the amount of xp a player has
    /// </summary>
    [Serializable]
    public class PlayerXP
    {
        /// <summary>
        /// the amount of xp the player has
        /// </summary>
        private int xp = 0;

        /// <summary>
        /// the xp property to show in the serialized variables
        /// </summary>
        public string xxxxdat;

        /// <summary>
        /// set the base values
        /// </summary>
        public PlayerXP()
        {
            GetXpFromData();
        }

        /// <summary>
        /// increase the xp value of the player data
        /// </summary>
        public void AddXP(int amount)
        {
            xp = GetXP() + amount;
            SetXpData();
        }

        /// <summary>
        /// check if the player has enough xp
        /// </summary>
        public bool HasEnoughXP(int amount = 0)
        {
            return (GetXP() >= amount);
        }

        /// <summary>
        /// get the xp amount
        /// </summary>
        /// <returns></returns>
        public int GetXP()
        {
            // The private xp field is not serialized, so a loaded object holds 0 until it is read
            // back from xxxxdat.
            if (xp == 0)
            {
                GetXpFromData();
            }
            return xp;
        }

        private void SetXpData()
        {
            // Same layout as PlayerMoney: a fixed ten character prefix, the XP value, then a colon
            // and a suffix.
            xxxxdat = "afg15a987o" + xp.ToString() + ":fu92hmzpq8";
        }

        /// <summary>
        /// Restores xp from xxxxdat after loading, or resets it to 0 when nothing is stored.
        /// </summary>
        private void GetXpFromData()
        {
            bool dataIsValid = false;
            if (string.IsNullOrEmpty(xxxxdat))
            {
                dataIsValid = false;
            }
            else
            {
                string[] values = xxxxdat.Split(':');
                if (values.Length > 0)
                {
                    // Drops the ten character prefix. Text that is not a number makes int.Parse
                    // throw.
                    string ss = values[0].Substring(10);
                    xp = int.Parse(ss);
                    dataIsValid = true;
                }
                else
                {
                    dataIsValid = false;
                }
            }

            if (!dataIsValid)
            {
                xp = 0;
                SetXpData();
            }
        }

        /// <summary>
        /// convert the xp value to a string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return GetXP() + string.Empty;
        }

        /// <summary>
        /// Every XP total currently maps to level 1.
        /// </summary>
        internal static int GetLevelFromXP(int xp)
        {
            return 1;
        }
    }

}
