/// <summary>
/// Scores and state flags of the mini games, reset by MiniGame.Start.
/// </summary>
public class CCAppController
{
	public static int Cscore, Fscore;
	public static bool Ctimeover, Cbombing, gameOver, Ftimeover;
}
