/*
 * Runs the report dialog controller from the command line. It builds a report manager from the
 * data file, takes the spec from WorkingDataMgr and loads the print settings named by that spec.
 * Then it either shows the dialog or calls one direct action, chosen by the second argument.
 * Template calls look their sheets up by name through a separate ReportCreater set up on the
 * spec's report folder. The exit code is 0 on success, 1 when copy left no PNG on the clipboard,
 * and 2 for a missing or unknown call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SALDReport;
using WingSALD_II.ReportFormUIController;
using WingSALD_II.SALDDefine;
using WingSALD_II.SALDRepo;
using WingSALD_II.SALDSettings;
using WingSALD_II.UIComponent;

namespace ReportExample
{
	/// <summary>
	/// The calling program's part: ReportExample &lt;data file&gt; [call]
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: ReportExample <data file> [copy <DisplayStyle> | print | printall | template <name> | templates <name>...]");
				return 2;
			} // if
			// The first use of WorkingDataMgr.Instance reads Define.txt from the program's folder.
			// LoadRepCndFile falls back to default settings when the settings file does not exist.
			IMainUIControllerSpec spec = WorkingDataMgr.Instance.Specs.spec;
			ReportPrintSettings settings = ViewSettingsMgr.Instance.LoadRepCndFile(spec.ReportSettingsFileCurrentPath);
			ReportFormUIControllerForm form = new ReportFormUIControllerForm(LoadReportMgr(args[0]), settings, new PrintSettingsMgr(), new ReportWaitEndPrintForm());

			// With no second argument the switch takes the empty case, which shows the dialog.
			switch (args.Length > 1 ? args[1] : string.Empty)
			{
				case "":
					form.ShowDialog();
					Console.WriteLine("ResumeMode: " + form.ResumeMode);
					break;
				case "copy":
					// args[2] must be a DisplayStyle member name, such as
					// "StatisticReportDispStyle"; Enum.Parse throws on any other text.
					form.CopyToClipBoard((SALDUIEnum.DisplayStyle)Enum.Parse(typeof(SALDUIEnum.DisplayStyle), args[2]));
					// Reads back the stream stored under the "PNG" format by the copy; it is null
					// when that format is absent.
					Stream png = Clipboard.GetData("PNG") as Stream;
					if (png == null)
					{
						Console.WriteLine("Nothing copied");
						return 1;
					} // if
					Image image = Image.FromStream(png);
					image.Save("clipboard.png", ImageFormat.Png);
					Console.WriteLine("Copied {0}x{1}, saved as clipboard.png", image.Width, image.Height);
					break;
				case "print":
					form.PrintDirectly();
					break;
				case "printall":
					form.PrintDirectlySelectSetAll();
					break;
				case "template":
					// Only the first named template is printed; with no name after "template" the
					// list is empty and [0] throws.
					form.PrintDirectlyOptTempSheet(FindTemplates(spec, args)[0]);
					break;
				case "templates":
					form.PrintDirectlyOptTempSheets(FindTemplates(spec, args), result => Console.WriteLine("Print result: " + result));
					break;
				default:
					Console.Error.WriteLine("Unknown call: " + args[1]);
					return 2;
			} // switch
			return 0;
		} // Main

		/// <summary>
		/// The templates named from the third argument on, looked up in the spec's report folder.
		/// </summary>
		static List<TemplateSheet> FindTemplates(IMainUIControllerSpec spec, string[] args)
		{
			ReportCreater creater = new ReportCreater();
			// Setup reads every template under the spec's report folder, so names can be matched
			// against TemplateSheet.ToString().
			creater.Setup(spec.ReportBaseFolderPath, Path.GetTempPath());
			List<TemplateSheet> templates = new List<TemplateSheet>();
			// Names start at index 2, after the data file and the call.
			for (int i = 2; i < args.Length; ++i)
			{
				TemplateSheet sheet = creater.AllTemplate.Find(t => t.ToString() == args[i]);
				if (sheet == null)
				{
					// One unknown name aborts the whole call, so a partial list is never printed.
					throw new ArgumentException("No template " + args[i]);
				} // if
				templates.Add(sheet);
			} // for
			return templates;
		} // FindTemplates

		/// <summary>
		/// Reads the data file: a line [Section] starts a part of the manager ([SingleReports] adds
		/// one single report), the lines Member=value that follow set its members.
		/// </summary>
		static SALDReportMgr LoadReportMgr(string path)
		{
			SALDReportMgr reportMgr = new SALDReportMgr();
			object part = null;
			foreach (string line in File.ReadAllLines(path))
			{
				string text = line.Trim();
				// Each [SingleReports] header appends a new report, so two such headers give two
				// single reports. Any other header must name a SALDReportMgr property;
				// [OverlapReport], for example, creates an OverlapReport and sets it. A name that
				// is not a property leaves property null and throws. Lines before the first header
				// are skipped.
				if (text == "[SingleReports]")
				{
					part = new SingleReport();
					reportMgr.SingleReports.Add((SingleReport)part);
				}
				else if (text.StartsWith("["))
				{
					PropertyInfo property = typeof(SALDReportMgr).GetProperty(text.Trim('[', ']'));
					part = Activator.CreateInstance(property.PropertyType);
					property.SetValue(reportMgr, part, null);
				}
				else if (part != null)
				{
					// Lines without '=' or naming no member are ignored; values are converted to
					// the member's type.
					ViewSettingsMgr.SetMember(part, text);
				} // if
			} // foreach
			return reportMgr;
		} // LoadReportMgr
	} // class Program
} // namespace ReportExample
