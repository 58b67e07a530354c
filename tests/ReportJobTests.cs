/*
 * Drives the report dialog end to end through its public calls and buttons, with every print sent
 * to a temporary PostScript file whose page markers and extracted text serve as evidence. The base
 * class gives each test fresh state: a new print file, a report manager with two single
 * measurements plus one report of each other group, no saved settings file and an empty clipboard.
 * Dispose deletes the print file and puts back the spec that some tests replace. Modal dialogs are
 * answered by a timer armed before the click that opens them. Parallel runs are off because the
 * tests share the spec singleton, the settings file, Settings.Default and the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SALDReport;
using WingSALD_II.ReportFormUI;
using WingSALD_II.ReportFormUIController;
using WingSALD_II.ReportFormUIController.Properties;
using WingSALD_II.SALDDefine;
using WingSALD_II.SALDRepo;
using WingSALD_II.SALDSettings;
using WingSALD_II.UIComponent;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the dialog as the calling program does; its prints go to a PostScript file.
/// </summary>
public abstract class ReportTestBase : IDisposable
{
	/// <summary>
	/// A fresh GUID name keeps each test's output apart; PrintedPages and PrintedText read it back
	/// and Dispose deletes it.
	/// </summary>
	protected readonly string PsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ps");
	protected readonly PrintSettingsMgr PrintSettings = new PrintSettingsMgr();
	/// <summary>
	/// Field initializers run before the constructor, so every test starts with two single
	/// measurements in the shared manager.
	/// </summary>
	protected readonly SALDReportMgr Mgr = NewMgr(2);
	/// <summary>
	/// Static, so it is read once, before any test swaps the spec, which lets Dispose restore it.
	/// </summary>
	protected static readonly IMainUIControllerSpec Spec = WorkingDataMgr.Instance.Specs.spec;

	protected ReportTestBase()
	{
		// Together with the file name below this routes every print job into PsFile instead of a
		// printer.
		this.PrintSettings.ReportPageSettings.PrinterSettings.PrintToFile = true;
		this.PrintSettings.ReportPageSettings.PrinterSettings.PrintFileName = this.PsFile;
		// Settings.Default outlives a single test, so the all-pattern mode switched on by one test
		// is reset here.
		Settings.Default.DevTestAllPatternTempPrintMode = 0;
		// Removing the saved settings file makes each test start from defaults; File.Delete does
		// not throw when the file is absent.
		File.Delete(Spec.ReportSettingsFileCurrentPath);
		Clipboard.Clear();
	}

	public void Dispose()
	{
		File.Delete(this.PsFile);
		WorkingDataMgr.Instance.Specs.spec = Spec;
	}

	/// <summary>
	/// The number of single measurements sets the page count, and 51 is used to pass the fifty-page
	/// limit.
	/// </summary>
	protected static SALDReportMgr NewMgr(int singles)
	{
		var mgr = new SALDReportMgr();
		for (int i = 0; i < singles; ++i)
		{
			mgr.SingleReports.Add(new SingleReport { SampleData = "Sample " + i });
		}
		// Every group report gets data, so each of the five rows has something to print.
		mgr.OverlapReport = new OverlapReport { Legend = "Legend" };
		mgr.StatisticsReport = new StatisticsReport { StatisticsData = "Mean" };
		mgr.TimelineReport = new TimelineReport { Timeline = "Median" };
		mgr.ThreeDReport = new ThreeDReport { Software = "3D" };
		mgr.DiagReport = new DiagReport { DiagDisplayData = "Detector" };
		return mgr;
	}

	protected ReportFormUIControllerForm NewForm(ReportPrintSettings settings, SALDReportMgr mgr = null)
	{
		// Without a manager the shared Mgr is used, whose header and footer texts tests read back
		// afterwards.
		return new ReportFormUIControllerForm(mgr ?? this.Mgr, settings, this.PrintSettings, new ReportWaitEndPrintForm());
	}

	protected int PrintedPages
	{
		// Each page of the PostScript output starts with a "%%Page:" comment; a missing file means
		// nothing printed and gives 0.
		get { return File.Exists(this.PsFile) ? File.ReadAllLines(this.PsFile).Count(l => l.StartsWith("%%Page:")) : 0; }
	}

	protected string PrintedText()
	{
		// Needs the ps2ascii tool on the PATH; ReadToEnd waits until the tool closes its output.
		var ps2ascii = Process.Start(new ProcessStartInfo("ps2ascii", this.PsFile) { RedirectStandardOutput = true, UseShellExecute = false });
		return ps2ascii.StandardOutput.ReadToEnd();
	}

	protected static List<T> Find<T>(Control parent) where T : Control
	{
		var found = new List<T>();
		// Recurses into each child, so controls nested in panels are found too; the parent itself
		// is not included.
		foreach (Control child in parent.Controls)
		{
			if (child is T) found.Add((T)child);
			found.AddRange(Find<T>(child));
		}
		return found;
	}

	protected static List<ReportSheetUIController> Rows(Form form)
	{
		// Sorting by TabIndex puts the rows in Single, Multi, Statistics, Timeline, 3D/Diag order,
		// so indexes 0 to 4 follow the template groups.
		return Find<ReportSheetUIController>(form).OrderBy(r => r.TabIndex).ToList();
	}

	protected static void Click(Form form, string button)
	{
		// First throws when no button has exactly this text.
		Find<Button>(form).First(b => b.Text == button).PerformClick();
	}

	/// <summary>Answers the next modal dialog, from within its own message loop.</summary>
	protected static void OnNextDialog(Action<Form> answer)
	{
		// A Windows Forms timer ticks on the UI thread, so while Click blocks inside ShowDialog
		// the tick runs in the dialog's modal loop; it stops before answering so the answer runs
		// once, and setting DialogResult closes the dialog.
		var timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
			if (dialog != null)
			{
				timer.Stop();
				answer(dialog);
			}
		};
		timer.Start();
	}

	protected static TemplateSheet Template(string name)
	{
		// Loads the templates from the report base folder; Single throws unless exactly one
		// template has this name.
		var creater = new ReportCreater();
		creater.Setup(Spec.ReportBaseFolderPath, Path.GetTempPath());
		return creater.AllTemplate.Single(t => t.ToString() == name);
	}

}

/// <summary>
/// The dialog's calls and buttons, one test each.
/// </summary>
public class ReportJobTests : ReportTestBase
{
	[Fact]
	public void DialogOpensWithNamedRowsSavedSettingsAndPreview()
	{
		// TDRepPrint = 1 checks only the fifth row, and TDRepTmpl picks which of its templates is
		// selected.
		var form = this.NewForm(new ReportPrintSettings { TDRepPrint = 1, TDRepTmpl = "TD-Diag" });
		form.Show();
		var rows = Rows(form);
		Assert.Equal(new[] { "Single report", "Multi report", "Statistics report", "Timeline report", "3D/Diag report" }, rows.Select(r => r.SheetTypeText));
		Assert.Equal(new[] { 2, 1, 1, 1, 2 }, rows.Select(r => r.TemplateSheetList.Count));
		Assert.Equal(new[] { false, false, false, false, true }, rows.Select(r => r.Checked));
		Assert.Equal("TD-Diag", rows[4].GetSelectedTemplateSheet());
		Assert.NotNull(Find<PrintPreviewControl>(form)[0].Document);
		form.Close();
	}

	[Fact]
	public void CheckingARowOrPickingItsTemplateUpdatesThePreview()
	{
		var form = this.NewForm(new ReportPrintSettings());
		form.Show();
		int renders = 0;
		Find<ReportPreviewControl>(form)[0].RenderingComplete += (s, e) => ++renders;
		var row = Rows(form)[4];
		row.SetSelectedTemplateSheet("TD-Diag");
		// Picking a template on an unchecked row renders nothing; checking the row and then
		// picking renders twice.
		Assert.Equal(0, renders);
		row.Checked = true;
		row.SetSelectedTemplateSheet("TD-3D");
		Assert.Equal(2, renders);
		Assert.NotNull(Find<PrintPreviewControl>(form)[0].Document);
		form.Close();
	}

	[Fact]
	public void HeaderFooterDialogEditsTextsThatPrintWhenTheirBoxIsOn()
	{
		var form = this.NewForm(new ReportPrintSettings { SingleRepPrint = 1, HeaderPrint = 1, HeaderLeftString = "Old left" });
		form.Show();
		// The first dialog edits a text and cancels; the second then sees "Old left", showing that
		// the cancelled edit was dropped.
		OnNextDialog(d => { ((ReportSetHeaderFormUIController)d).HeaderLeftText = "Cancelled"; d.DialogResult = DialogResult.Cancel; });
		Click(form, "Header/Footer...");
		string shown = null;
		OnNextDialog(d =>
		{
			var dialog = (ReportSetHeaderFormUIController)d;
			shown = dialog.HeaderLeftText;
			dialog.HeaderLeftText = "New left";
			dialog.FooterText = "New footer";
			d.DialogResult = DialogResult.OK;
		});
		Click(form, "Header/Footer...");
		// The callback has run by the time Click returns, because it ran inside the dialog's modal
		// loop.
		Assert.Equal("Old left", shown);

		Click(form, "Print");
		string text = this.PrintedText();
		Assert.Contains("New left", text);
		// Only HeaderPrint was switched on, so the edited footer is kept but not printed.
		Assert.DoesNotContain("New footer", text);

		// Update preview re-reads the boxes
		form.PrintHeaderCheked = false;
		// With the header box now off, Update preview clears HeaderLeftText, while the footer text
		// is taken over.
		form.PrintFooterChecked = true;
		Click(form, "Update preview");
		Assert.Equal("", this.Mgr.HeaderLeftText);
		Assert.Equal("New footer", this.Mgr.FooterText);
		form.Close();
	}

	[Fact]
	public void PrintSavesTheChoicesAndPrintsTheCheckedTemplates()
	{
		var form = this.NewForm(new ReportPrintSettings { SingleRepPrint = 1 });
		form.Show();
		Rows(form)[1].Checked = true;
		Click(form, "Print");
		// Three pages: the two single measurements plus the one multi report.
		Assert.Equal(3, this.PrintedPages);
		Assert.Contains("MultiRepPrint=1", File.ReadAllLines(Spec.ReportSettingsFileCurrentPath));
		Assert.False(form.ResumeMode);
		form.Close();
	}

	[Fact]
	public void PrintOfOverFiftyPagesSetsResumeModeAndClosesInstead()
	{
		// Fifty-one single measurements take the job past the fifty-page limit.
		var form = this.NewForm(new ReportPrintSettings { SingleRepPrint = 1 }, NewMgr(51));
		form.Show();
		Click(form, "Print");
		Assert.True(form.ResumeMode);
		// The form closes in resume mode instead of printing, so the print file stays absent.
		Assert.True(form.IsDisposed);
		Assert.Equal(0, this.PrintedPages);
	}

	[Fact]
	public void PrinterSettingsPrintsOnOkAndNothingOnCancel()
	{
		var form = this.NewForm(new ReportPrintSettings { MultiRepPrint = 1 });
		form.Show();
		// Cancel prints nothing; OK prints the one page of the checked multi row.
		OnNextDialog(d => d.DialogResult = DialogResult.Cancel);
		Click(form, "Printer settings...");
		Assert.Equal(0, this.PrintedPages);
		OnNextDialog(d => d.DialogResult = DialogResult.OK);
		Click(form, "Printer settings...");
		Assert.Equal(1, this.PrintedPages);
		form.Close();
	}

	[Fact]
	public void OkSavesTheSettingsAndClosingSavesTheWindow()
	{
		var form = this.NewForm(new ReportPrintSettings());
		form.Show();
		Rows(form)[2].Checked = true;
		Click(form, "OK");
		Assert.Contains("StatisticsRepPrint=1", File.ReadAllLines(Spec.ReportSettingsFileCurrentPath));
		// The bounds change after OK and before closing, so the reopened window shows that closing
		// saved them.
		form.Bounds = new Rectangle(30, 40, 700, 500);
		form.Close();

		var reopened = this.NewForm(ViewSettingsMgr.Instance.LoadRepCndFile(Spec.ReportSettingsFileCurrentPath));
		reopened.Show();
		Assert.Equal(new Rectangle(30, 40, 700, 500), reopened.Bounds);
		Assert.True(Rows(reopened)[2].Checked);
		reopened.Close();
	}

	[Fact]
	public void CopyPutsTheStylesTemplateOnTheClipboard()
	{
		this.NewForm(new ReportPrintSettings()).CopyToClipBoard(SALDUIEnum.DisplayStyle.DefaultStyle);
		var image = Image.FromStream((Stream)Clipboard.GetData("PNG"));
		// A height of two to three times the width fits two portrait pages stacked vertically.
		Assert.InRange(image.Height, 2 * image.Width, 3 * image.Width); // two portrait pages

		Clipboard.Clear();
		// An unknown style value puts nothing on the clipboard.
		this.NewForm(new ReportPrintSettings()).CopyToClipBoard((SALDUIEnum.DisplayStyle)99);
		Assert.Null(Clipboard.GetData("PNG"));
	}

	[Fact]
	public void QuickPrintsPrintTheirTemplates()
	{
		this.NewForm(new ReportPrintSettings { SingleRepTmpl = "Single-Standard" }).PrintDirectly();
		Assert.Equal(2, this.PrintedPages);

		this.NewForm(new ReportPrintSettings { MultiRepPrint = 1, StatisticsRepPrint = 1 }).PrintDirectlySelectSetAll();
		Assert.Equal(2, this.PrintedPages);

		this.NewForm(new ReportPrintSettings()).PrintDirectlyOptTempSheet(Template("TD-3D"));
		Assert.Equal(2, this.PrintedPages);

		bool? result = null;
		this.NewForm(new ReportPrintSettings()).PrintDirectlyOptTempSheets(new List<TemplateSheet> { Template("Statistics-Summary"), Template("Single-Detail") }, r => result = r);
		Assert.True(result);
		Assert.Equal(3, this.PrintedPages);
	}

	[Fact]
	public void SelectSetAllWithNoRowOnPrintsNothing()
	{
		// No row is switched on, so nothing prints even though a single template is named.
		this.NewForm(new ReportPrintSettings { SingleRepTmpl = "Single-Standard" }).PrintDirectlySelectSetAll();
		Assert.Equal(0, this.PrintedPages);
	}

	[Fact]
	public void Part11ModeSignsTheLeftHeaderAndAuditsSavedChanges()
	{
		// The Part 11 spec copies both paths, so templates and the settings file are still found.
		WorkingDataMgr.Instance.Specs.spec = new MainUIControllerSpec { OptModeSW_P11 = 1, ReportBaseFolderPath = Spec.ReportBaseFolderPath, ReportSettingsFileCurrentPath = Spec.ReportSettingsFileCurrentPath };
		this.NewForm(new ReportPrintSettings { HeaderLeftString = "Typed" }).PrintDirectly();
		// The typed left header is replaced by the user name.
		Assert.Equal(Environment.UserName, this.Mgr.HeaderLeftText);
		Assert.Contains(Environment.UserName, this.PrintedText());
		Assert.Single(Find<TextBox>(new ReportSetHeaderFormUIController(WorkingDataMgr.Instance.Specs.spec)), t => t.ReadOnly);

		// Saving records each changed setting to the audit history
		var audit = new StringWriter();
		// Audit entries go through Trace, so a listener on a StringWriter captures them; Flush
		// must come before removing it.
		var listener = new TextWriterTraceListener(audit);
		Trace.Listeners.Add(listener);
		var form = this.NewForm(new ReportPrintSettings());
		form.Show();
		Rows(form)[0].Checked = true;
		Click(form, "OK");
		Trace.Flush();
		Trace.Listeners.Remove(listener);
		Assert.Contains("item=SingleRepPrint", audit.ToString());
		form.Close();
	}

	[Fact]
	public void AllPatternModePrintsEveryTemplateOfACheckedRow()
	{
		// The constructor resets this for the next test; here two templates times two singles give
		// four pages.
		Settings.Default.DevTestAllPatternTempPrintMode = 1;
		var form = this.NewForm(new ReportPrintSettings { SingleRepPrint = 1 });
		form.Show();
		Click(form, "Print");
		Assert.Equal(4, this.PrintedPages);
		form.Close();
	}
}
