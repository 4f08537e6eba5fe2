using UnityEngine;

/// <summary>
/// The localization id of a label's text; an empty key leaves the label as it is set.
/// </summary>
public class LocalizedLabel : MonoBehaviour
{
	public string key = string.Empty;
}
