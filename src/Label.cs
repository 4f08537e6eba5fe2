/*
 * A label's text, empty until something sets it.
 */
using UnityEngine;

public class Label : MonoBehaviour
{
	public string text = string.Empty;
}
