/*
 * Collects log lines in order. Open and Close show or hide the log by activating or deactivating
 * its GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The on-screen log.
/// </summary>
public class UI_Log : MonoBehaviour
{
	public List<string> lines = new List<string>();
	
	public void AddToLog(string inLine)
	{
		lines.Add(inLine);
	}
	
	public void Open()
	{
		gameObject.SetActive(true);
	}
	
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
