/// <summary>
/// A cricketer playing for a team in a match.
/// </summary>
[System.Serializable]
public class CricketPlayer
{
    public TeamInfo myTeam;
    public Cricketer myCricketer;

    /// <summary>
    /// Part 0 is the first name, 1 the last name, any other the full name; initialOnly shortens the
    /// first name to its initial ("J.").
    /// </summary>
    public string GetName(bool initialOnly, int part)
    {
        string first = initialOnly ? myCricketer.firstName.Substring(0, 1) + "." : myCricketer.firstName;
        return part == 0 ? first : part == 1 ? myCricketer.lastName : first + " " + myCricketer.lastName;
    }

    public Cricketer GetCricketer()
    {
        return myCricketer;
    }
}
