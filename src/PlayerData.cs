using UnityEngine;

public class PlayerData : MonoBehaviour
{
	public static PlayerData instance;
	
	public int level = 1;
	public int stars;
	
	void Awake()
	{
		instance = this;
	}
	
	/// <summary>
	/// The fanfare, shown after inDelay seconds, is the renderer's part.
	/// </summary>
	public void AddStars(int inAmount, bool inShowFanfare, float inDelay)
	{
		stars += inAmount;
	}
}
