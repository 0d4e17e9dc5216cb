public static partial class Scenes
{
    static void BuildMenu() { }
    static void BuildGame() { }
    static void BuildChampions() { }
    static void BuildDefeat() { }
}
