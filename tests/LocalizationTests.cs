/*
 * Checks localized text from a downloaded chart in each machine language, with the language
 * switched through LANG. It also checks that no-reload mode keeps the definitions already on the
 * components, and how the chart reader parses cells.
 */
using System;
using UnityEngine;
using Xunit;

public class LocalizationTests : SceneTest
{
	[Fact]
	public void TextComesInTheMachineLanguageFromTheDownloadedChart()
	{
		scene.assetBundleControl.downloadedCharts = new TextAsset[] { new TextAsset("DefName,DefID,en,fr,de\nHello,1,\"Hello, {0} bunnies\",\"Bonjour, {0} lapins\",\"Hallo, {0} Hasen\"\nBye,2,Bye,Au revoir,Tschüss\n") { name = "Localization" } };
		scene.Start();
		
		Assert.Equal("Hello, {0} bunnies", LocalizationData.GetString("1"));
		Assert.Equal("Hello, 3 bunnies", LocalizationData.Format("1", 3));
		Assert.Equal("2", scene.localizationData.GetLocalizationDefWithName("Bye").defID);
		Assert.Equal("-1", scene.localizationData.Get("5603"));
		Assert.Contains("Cannot find Localization Definition with ID: 5603", errors.ToString());
		
		// Application.systemLanguage takes the first two letters of LANG, so "fr_FR.UTF-8" gives
		// "fr" and French; init is run again to pick up the change.
		Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
		scene.localizationData.init(delegate() {});
		Assert.Equal("Au revoir", scene.localizationData.Get("2"));
		Assert.Equal("Tschüss", scene.localizationData.Get("2", SystemLanguage.German));
		Assert.Equal(1, scene.localizationData.GetLangIndex());
		
		Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
		// The chart has no Japanese column, so text falls back to English and the missing map is
		// logged.
		scene.localizationData.init(delegate() {});
		Assert.Equal("Bye", scene.localizationData.Get("2"));
		Assert.Contains("Unable to find field name map for language Japanese", errors.ToString());
		Assert.True(scene.localizationData.IsLanguage("en"));
	}
	
	[Fact]
	public void DontReloadCSVsKeepsTheDefinitionsOnTheComponents()
	{
		scene.debugManager.dontReloadCSVs = true;
		scene.localizationData.localizationDefs = new LocalizationDef[] { new LocalizationDef { defID = "7", en = "Kept" } };
		scene.Start();
		
		Assert.Equal("Kept", scene.localizationData.Get("7"));
		Assert.Equal("-1", scene.localizationData.Get("5603"));
		Assert.Empty(scene.itemData.veggieDefs);
		Assert.Empty(scene.bugData.patternDefs);
	}
	
	[Fact]
	public void ChartCellsReadQuotedEmptyAndMissing()
	{
		string chart = "DefName,DefID,en\r\nSay,1,\"say \"\"hi\"\", then go\"\r\n\r\nNone,,\r\n";
		var defs = CSVReader<LocalizationDef>.LoadCSV("Test", chart);
		
		// The blank line between rows yields no definition, and both the empty DefID cell and fr,
		// which has no column at all, read as "-1".
		Assert.Equal(2, defs.Count);
		Assert.Equal("say \"hi\", then go", defs[0].en);
		Assert.Equal("-1", defs[1].defID);
		Assert.Equal("-1", defs[1].fr);
		
		AdControlDef row = CSVReader<AdControlDef>.LoadCSV("Test", "DontUseTimer,UseRewardTimer,UseGroupTimer,MinLevel\nTRUE,1,0,5")[0];
		// TRUE and 1 both read as true and 0 as false; the last row needs no closing newline.
		Assert.True(row.dontUseTimer);
		Assert.True(row.useRewardTimer);
		Assert.False(row.useGroupTimer);
		Assert.Equal(5, row.minLevel);
	}
}
