/// <summary>
/// The round's counts that the arrow tip changes: lives left, capped at 3 by hearts, and the score.
/// </summary>
public class DataManager {

	public static int NumberOfLifes = 3;
	public static int CurrentScore = 0;
}
