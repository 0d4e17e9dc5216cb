using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The art assets without art: the card and flag sets filled with blank sprites named after
/// what they stand for.
/// </summary>
public static class BlankArt
{
    /// <summary>
    /// A card for every PlayerCardType.
    /// </summary>
    public static CardsObject Cards()
    {
        CardsObject c = new CardsObject { name = "Cards", cards = new List<CardsObject.CardDict>() };
        foreach (DataTypes.PlayerCardType t in Data.PlayerCardType)
            c.cards.Add(new CardsObject.CardDict { type = t.id, card = new Sprite { name = t.id } });
        return c;
    }

    /// <summary>
    /// A flag for every nationality of the roster.
    /// </summary>
    public static FlagsObject Flags()
    {
        FlagsObject f = new FlagsObject { name = "Flags", flags = new List<FlagsObject.FlagDict>() };
        foreach (string n in Enum.GetNames(typeof(DCricketer.eNationality)))
            f.flags.Add(new FlagsObject.FlagDict { country = n, flag = new Sprite { name = n } });
        return f;
    }
}
