/*
 * Checks the rules under the dialog: which template folders become rows, and how the settings file
 * survives a save and load or falls back to defaults when it is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WingSALD_II.SALDRepo;
using WingSALD_II.SALDSettings;
using Xunit;

/// <summary>
/// The rules and error paths that the dialog's calls and buttons rest on.
/// </summary>
public class RuleTests : ReportTestBase
{
	[Fact]
	public void TemplatesOfNoRowOrUnknownFolderAreLeftOut()
	{
		// Only "Single" names a row; "7" and "MAX" fit the enum but no row, and "Other" fits
		// nothing, so only Single-T appears.
		string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		foreach (string group in new[] { "Single", "7", "MAX", "Other" })
		{
			Directory.CreateDirectory(Path.Combine(folder, group));
			File.WriteAllText(Path.Combine(folder, group, group + "-T.txt"), "SampleData\n");
		}
		WorkingDataMgr.Instance.Specs.spec = new MainUIControllerSpec { ReportBaseFolderPath = folder, ReportSettingsFileCurrentPath = Spec.ReportSettingsFileCurrentPath };
		var form = this.NewForm(new ReportPrintSettings());
		form.Show();
		Assert.Equal(new[] { "Single-T" }, Rows(form).SelectMany(r => r.TemplateSheetList).Select(t => t.ToString()));
		form.Close();
		Directory.Delete(folder, true);
	}

	[Fact]
	public void SettingsFileRoundTripsAndDefaultsWithoutAFile()
	{
		string path = Path.GetTempFileName();
		// The " = " inside the value checks that the loader splits each line only at the first
		// separator.
		var settings = new ReportPrintSettings { TDRepPrint = 1, HeaderLeftString = "Left = text" };
		ViewSettingsMgr.Instance.SaveRepCndFile(path, settings);
		// Lines without a key and unknown keys are ignored by the loader.
		File.AppendAllText(path, "a line without a key\nUnknown=1\n");
		var loaded = ViewSettingsMgr.Instance.LoadRepCndFile(path);
		List<string> modified = null;
		Assert.False(loaded.CheckModify(settings, ref modified));
		Assert.Empty(modified);
		File.Delete(path);

		// The file is now gone, so defaults load and the two changed settings are listed in field
		// order.
		loaded = ViewSettingsMgr.Instance.LoadRepCndFile(path);
		Assert.True(loaded.CheckModify(settings, ref modified));
		Assert.Equal(new[] { "TDRepPrint", "HeaderLeftString" }, modified);
	}
}
