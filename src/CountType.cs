/// <summary>
/// Kinds of count that CountData keeps; BugCollected is the only one.
/// </summary>
public enum CountType
{
	BugCollected
}
