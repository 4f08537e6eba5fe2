/// <summary>
/// Decoration kinds: pipe, floor and wall.
/// </summary>
public enum DecorationType
{
	Pipe,
	Floor,
	Wall
}
