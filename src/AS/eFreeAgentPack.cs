namespace AS
{
    /// <summary>
    /// The free agent pack kinds, named as the PlayerCardType rows that give their overall ranges.
    /// </summary>
    public enum eFreeAgentPack
    {
        Bronze,
        Silver,
        Gold,
        Dorvonia,
        Legendary
    }
}
