namespace BVModels
{
	/// <summary>
	/// The remote-save state of a bug pattern.
	/// </summary>
	public class BugState
	{
	}
}
