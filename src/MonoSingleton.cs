using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	/// <summary>
	/// The scene's component of type T; when the scene has none, a new GameObject with a T.
	/// </summary>
	public static T instance
	{
		get
		{
			T found = (T)FindObjectOfType(typeof(T));
			
			if (found == null)
			{
				found = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			
			return found;
		}
	}
}
