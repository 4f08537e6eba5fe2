/// <summary>
/// Who is signed in, and whether the den on screen is theirs. Sign-in is not part of this library:
/// the scene sets them.
/// </summary>
public class UserControl
{
	public static string bvIdOfCurrentPlayer;
	public static bool IsMyDen;
}
