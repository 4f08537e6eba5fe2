using System;
using System.Globalization;
using System.IO;
using UnityEngine;

// The engine stand-in's scene, clock and PlayerPrefs are shared by the whole process.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets the example's scene, on an English machine with no saved reward timers, and the
/// scripts' log and error log to read.
/// </summary>
public class SceneTest : IDisposable
{
	protected GameScene scene = new GameScene();
	protected StringWriter log = new StringWriter();
	protected StringWriter errors = new StringWriter();
	private TextWriter standardOut = Console.Out;
	private TextWriter standardError = Console.Error;
	private string machineLanguage = Environment.GetEnvironmentVariable("LANG");
	private CultureInfo machineCulture = CultureInfo.CurrentCulture;
	
	public SceneTest()
	{
		Console.SetOut(log);
		Console.SetError(errors);
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		PlayerPrefs.DeleteKey("RewardVideoTimer");
	}
	
	public void Dispose()
	{
		scene.Unload();
		Console.SetOut(standardOut);
		Console.SetError(standardError);
		Environment.SetEnvironmentVariable("LANG", machineLanguage);
		CultureInfo.CurrentCulture = machineCulture;
		Application.platform = RuntimePlatform.Android;
	}
}
