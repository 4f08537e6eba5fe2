/// <summary>
/// An entry of an inspector list: its name, and whether the list shows it collapsed.
/// </summary>
[System.Serializable]
public class FigEditableArrayItemBase
{
	public bool collapsed;
	public string name;
}
