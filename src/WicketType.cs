/// <summary>
/// How a batter got out; NotOut while batting.
/// </summary>
public enum WicketType { NotOut, Bowled, Caught, LBW, RunOut, Stumped }
