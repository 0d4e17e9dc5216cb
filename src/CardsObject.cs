using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The card background of each PlayerCardType, e.g. "Gold" for overalls 83 to 86.
/// </summary>
[CreateAssetMenu (fileName="Cards",menuName="Dorvonia/Cards", order=2)]
public class CardsObject : ScriptableObject {
    [Serializable]
    public class CardDict
    {
        public string type;
        public Sprite card;
    }
    public List<CardDict> cards;

    /// <summary>
    /// Legendary when overridden, else the first band (best first) whose threshold the overall
    /// reaches, Bronze below all.
    /// </summary>
    internal Sprite GetCard(int ovr, bool overrideLegendary)
    {
        string type = overrideLegendary ? "Legendary" : "Bronze";
        if (!overrideLegendary)
        {
            foreach (DataTypes.PlayerCardType t in Data.PlayerCardType)
            {
                if (t != Data.PlayerCardType.Legendary && ovr >= t.threshold)
                {
                    type = t.id;
                    break;
                }
            }
        }
        return cards.Find(r => r.type == type).card;
    }
}
