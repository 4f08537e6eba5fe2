using UnityEngine;

public class MonoSingletonNoCreate<T> : MonoBehaviour where T : MonoBehaviour
{
	/// <summary>
	/// The scene's component of type T, or null when the scene has none.
	/// </summary>
	public static T instance
	{
		get
		{
			return (T)FindObjectOfType(typeof(T));
		}
	}
}
