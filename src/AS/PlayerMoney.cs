using System;
using UnityEngine;
namespace AS
{
    /// <summary>
    /// Controls the amount of money a player has and processes various things around money
    /// </summary>
    [Serializable]
    public class PlayerMoney
    {
        /// <summary>
        /// the amount of money the player has
        /// </summary>
        private int money = 0;

        /// <summary>
        /// the debug money property to show in the serialized variables
        /// </summary>
        public string mmdata;

        /// <summary>
        /// the maximum of this type of money
        /// </summary>
        private int max = 20;


        /// <summary>
        /// set the base values
        /// </summary>
        public PlayerMoney()
        {
            GetMoneyFromData();
        }

        /// <summary>
        /// increase the money value to the player data
        /// </summary>
        public void AddMoney(int amount)
        {
            money = GetMoney() + amount;
            SetMoneyData();
        }

        /// <summary>
        /// remove money from the player data account
        /// </summary>
        public void WithdrawMoney(int amount)
        {
            money = GetMoney() - amount;
            SetMoneyData();
        }

        /// <summary>
        /// check if the player has enough money
        /// </summary>
        public bool HasEnoughMoney(int amount = 0)
        {
           return (GetMoney() >= amount);
        }

        /// <summary>
        /// get the money amount
        /// </summary>
        /// <returns></returns>
        public int GetMoney()
        {
            // A zero amount is re-read from mmdata, since the private field is not serialized and
            // loads as 0.
            if (money == 0)
            {
                GetMoneyFromData();
            }
            return money;
        }

        public int GetMax()
        {
            return max;
        }

        private void SetMoneyData()
        {
            // The amount is kept between a fixed ten character prefix and a suffix after a colon;
            // GetMoneyFromData reads it back from this layout.
            mmdata = "08hf21i103" + money.ToString() + ":df1h23d018";
        }

        /// <summary>
        /// Restores the amount from mmdata after deserialization, or resets it to 0 when mmdata is
        /// empty.
        /// </summary>
        private void GetMoneyFromData()
        {
            bool dataIsValid = false;
            if (string.IsNullOrEmpty(mmdata))
            {
                dataIsValid = false;
            }
            else
            {
                string[] values = mmdata.Split(':');
                if (values.Length > 0)
                {
                    // Skips the ten character prefix written by SetMoneyData. int.Parse throws if
                    // the remaining text is not a number.
                    string ss = values[0].Substring(10);
                    money = int.Parse(ss);
                    dataIsValid = true;
                }
                else
                {
                    dataIsValid = false;
                }
            }

            if (!dataIsValid)
            {
                money = 0;
                SetMoneyData();
            }
        }

        /// <summary>
        /// convert the money value to a string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return GetMoney() + string.Empty;
        }

        /// <summary>
        /// Sets the cap that GetMax returns. Nothing in this class keeps the amount within it.
        /// </summary>
        internal void SetMax(int ticketsMax)
        {
            max = ticketsMax;
        }
    }

}
