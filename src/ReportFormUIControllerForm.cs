/*
 * Drives the report preview form. It copies measurement results from a report manager into the
 * preview control's report data and builds one template-sheet selector per TemplateSheetGroup. It
 * then passes the chosen templates to the report creator for rendering. On the interactive path,
 * OnLoad applies the saved print settings, wires template-change events and renders, and the
 * Print, Update and OK buttons later reselect templates, push header and footer texts into the
 * manager, and save settings. On the quick paths (clipboard copy and direct print), the mode field
 * is set first, the selectors are built and a render is started; RenderingComplete then prints or
 * copies and disposes the form. Window geometry and zoom are restored from application settings
 * when the form loads and written back when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security;

using SALDReport.ReportData;
using SALDReport;
using WingSALD_II.SALDSettings;
using WingSALD_II.SALDRepo;
using WingSALD_II.SALDDefine;
using WingSALD_II.Logger;
using WingSALD_II.Message.Properties;
using WingSALD_II.AtstUser;
using WingSALD_II.AppSecDB;
using System.IO.Ports;
using WingSALD_II.UIComponent;

namespace WingSALD_II.ReportFormUIController
{
	/// <summary>
	/// Subclass of ReportForm that subscribes to its buttons and to reportPreviewControl1 in the
	/// constructor; the private parameterless constructor only serves as the chained start of the
	/// public four-argument one.
	/// </summary>
	public class ReportFormUIControllerForm : WingSALD_II.ReportFormUI.ReportForm {
		/// <summary>
		/// 全データ印刷フラグ
		/// </summary>
		public bool ResumeMode;

		/// <summary>
		/// Quick印刷モード
		/// </summary>
		/// <remarks>種類.</remarks>
		public enum QuickPrintMode
		{
			/// <summary>
			/// 使用しない
			/// </summary>
			Off = 0,
			/// <summary>
			/// プレビューフォームを表示
			/// </summary>
			ShowPrintDialog,
			/// <summary>
			/// 直接印刷
			/// </summary>
			PrintDirectly,
			/// <summary>
			/// クリップボードに直接出力
			/// </summary>
			CopyToClipBoard
		}

		/// <summary>
		/// Taken from the preview control at construction; InitializeReportViewer must call Setup
		/// on it before any CreateReport in UpdatePreviewCtrl.
		/// </summary>
		SALDReport.ReportCreater _reportCreater;
		/// <summary>
		/// The creator's own data object, filled once by SetSALDReportData; its Count (number of
		/// single reports added) drives the page estimate in the Print handler.
		/// </summary>
		SALDReport.ReportData.DataForReport _reportData;
		/// <summary>
		/// One controller per template group, with list index equal to the group's integer value;
		/// it stays empty until InitializeReportViewer fills it, so every (int)group lookup must
		/// come after that call.
		/// </summary>
		List<ReportSheetUIController> _sheetUCList = new List<ReportSheetUIController>((int)TemplateSheetGroup.MAX);
		/// <summary>
		/// Sheets handed to CreateReport; every path clears and refills it before calling
		/// UpdatePreviewCtrl.
		/// </summary>
		SALDReport.TemplateSheetCollection _selectedTemplate = new TemplateSheetCollection();
		/// <summary>
		/// Value-type holder for the header and footer texts; LoadReportFormat fills it from
		/// settings, the header/footer dialog edits it, and SaveReportFormat writes it back.
		/// </summary>
		ReportFormUIControllerForm.HeaderFooterInfo _headerFooterData = new ReportFormUIControllerForm.HeaderFooterInfo();

		/// <summary>レポートクイック印刷のモード</summary>
		private ReportFormUIControllerForm.QuickPrintMode _quickReportMode;

		/// <summary>
		/// Source of the result data and the target of the header and footer texts that
		/// UpdateHeaderFooter sets before each render.
		/// </summary>
		private SALDRepo.SALDReportMgr _reportMgr;
		/// <summary>
		/// Live settings object; SaveReportFormat overwrites its fields from the UI and writes it
		/// to the settings file.
		/// </summary>
		private SALDSettings.ReportPrintSettings _reportSetting;
		/// <summary>
		/// Clone taken at construction and never updated here, used by CheckModify as the baseline
		/// for logging changed print items.
		/// </summary>
		private SALDSettings.ReportPrintSettings InitReportSetting;
		/// <summary>
		/// Null when the two-argument constructor is used, so the printer-settings button and every
		/// print call, which dereference it, need the four-argument constructor.
		/// </summary>
		private PrintSettingsMgr _printSettingsMgr;
		private ReportWaitEndPrintForm _waitForm;
		/// <summary>
		/// Passed to the preview control's PrintDirectly; it stays null except on the
		/// PrintDirectlyOptTempSheets path.
		/// </summary>
		private System.Drawing.Printing.PrintController _printcontrol;
		/// <summary>
		/// Callback that receives PrintDirectly's boolean result after a direct print; only
		/// PrintDirectlyOptTempSheets sets it.
		/// </summary>
		private EventDirectPrintEndHandler _directPrintEnd;

		//仕様設定（Define.txt）
		private SALDSettings.IMainUIControllerSpec spec;

		/// <summary>全パターンテンプレート印刷フラグ（リリース用オプション設定で使用）</summary>
		private bool IsAllPatternTempPrintMode;

		/// <summary>レポートを更新する前に”印刷”を行った場合、レポートが印刷されていない状態で印刷された</summary>
		/// <remarks>
		/// この問題を解消するため、印刷ボタンを押したあとに、印刷タスクに印刷開始命令を発RenderingCompleted（レポート更新完了（ReportPreview.Rendering完了時））の後に印刷を開始するように修正
		/// </remarks>
		private bool _printOperation = false;


		/// <summary>
		/// コンストラクタ
		/// </summary>
		private ReportFormUIControllerForm()
		{
		} // ReportFormUIController()

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="reportMgr">レポート管理オブジェクト</param>
		/// <param name="reportSetting">レポートの印刷設定値</param>
		public ReportFormUIControllerForm(SALDReportMgr reportMgr, ReportPrintSettings reportSetting)
			: this(reportMgr, reportSetting, null, null)
		{
		} // ReportFormUIController(SALDReportMgr)

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="reportMgr"></param>
		/// <param name="reportSetting"></param>
		/// <param name="printSettings"></param>
		/// <param name="waitForm"></param>
		public ReportFormUIControllerForm(SALDReportMgr reportMgr, ReportPrintSettings reportSetting, PrintSettingsMgr printSettings, ReportWaitEndPrintForm waitForm)
			: this()
		{
			// The spec must be set before anything else, because UpdateHeaderFooter and
			// SaveReportFormat read this.spec and the preview control receives the same spec.
			this.SetSettingsSpec(WorkingDataMgr.Instance.Specs.spec);	//20131212

			// formLoad and formClosing restore and persist window placement and zoom; the
			// remaining subscriptions drive the interactive print workflow.
			this.formLoad += new EventHandler(this.ReportFormUIController_formLoad);
			this.formClosing += new FormClosingEventHandler(this.ReportFormUIController_formClosing);

			base.PrintBtnClick += new EventHandler(this.ReportFormUIController_PrintBtnClick);
			base.OKButtonClick += new EventHandler(this.ReportFormUIController_OKButtonClick);
			// CreateReport only starts a render; printing or copying happens in the
			// RenderingComplete handler once the preview has been produced.
			base.reportPreviewControl1.RenderingComplete += new EventHandler(reportPreviewControl1_RenderingComplete);
			base.reportPreviewControl1.RenderingBegin += new EventHandler(reportPreviewControl1_RenderingBegin);
			base.EditHeaderFooterBtnClick += new EventHandler(ReportFormUIController_EditHeaderFooterBtnClick);
			base.UpdatePreviewBtn += new EventHandler(ReportFormUIController_UpdatePreviewBtn);
			base.PrinterSettingsBtnClick += new EventHandler(ReportFormUIController_PrinterSettingsBtnClick);

			// Both references must be taken before SetSALDReportData, which writes into
			// _reportData.
			this._reportCreater = base.reportPreviewControl1.ReportCreater;
			this._reportData = this._reportCreater.ReportData;

			this._reportMgr = reportMgr;
			this.SetSALDReportData();

			this._reportSetting = reportSetting;
			// Cloned so that later edits to _reportSetting leave the modification baseline
			// unchanged.
			this.InitReportSetting = reportSetting.Clone();
			this._printSettingsMgr = printSettings;
			this._waitForm = waitForm;

			// By default the preview control gets a null print controller and no completion
			// callback is invoked.
			this._printcontrol = null;
			this._directPrintEnd = null;
		} // ReportFormUIController()

		/// <summary>
		/// 仕様設定を受け取る
		/// </summary>
		/// <param name="spec">IMainUIControllerSpec</param>
		public void SetSettingsSpec(SALDSettings.IMainUIControllerSpec spec)
		{
			this.spec = spec;
			// Forwards the same spec to the preview control so that both use one configuration.
			base.reportPreviewControl1.SetSettingsSpec(this.spec);
		}

		/// <summary>
		/// 表示タブ状態をクリップボードにコピーする
		/// </summary>
		/// <param name="style">表示中タブ</param>
		/// <remarks>
		/// Q1067:メジャーセットと印刷対象の組合せは常に全表示とするが、このときに印刷対象と対象データをクリップボードにコピーする場合は、とびだしオプション対象データはコピーしない
		/// </remarks>
		public void CopyToClipBoard(SALDUIEnum.DisplayStyle style)
		{
			// Set first because UpdateHeaderFooter forces the header and footer on for this mode,
			// and RenderingComplete reads it to copy and then dispose.
			this._quickReportMode = QuickPrintMode.CopyToClipBoard;
			bool ret = this.InitializeReportViewer();
			if(!ret)
			{
				// When viewer setup fails, the form is disposed and nothing is rendered or copied.
				this.Dispose();
				return;
			} // if

			// For example, TimeLineReportDispStyle selects only the Timeline group's currently
			// selected template.
			this.CreateQuickReport(style);
		} // CopyToClipBoard

		/// <summary>
		/// 一連測定ですべてがONのテンプレートを直接印刷
		/// </summary>
		/// <remarks>
		/// Q1067から「一連測定ですべてON」印刷時は印刷実行ダイアログを表示しない対応で当処理追加2019/11/21
		/// </remarks>
		public void PrintDirectlySelectSetAll()
		{
			// Like PrintDirectly, but it gathers a template from every group whose print flag is
			// set instead of from one display style.
			this._quickReportMode = QuickPrintMode.PrintDirectly;
			bool bRet = this.InitializeReportViewer();
			if (!bRet)
			{
				this.Dispose();
				return;
			} // if

			// Rendering begins here; the actual print happens in RenderingComplete because the
			// mode is PrintDirectly.
			this.CreateQuickReportSelectSetAll(); // 一連測定ですべてがONのテンプレートを印刷表示
		} // PrintDirectlySelectSetAll

		/// <summary>
		/// 測定結果印刷一括ダイアログから、表示中のシートのテンプレートを直接印刷
		/// </summary>
		/// <remarks>
		/// Q1067：測定結果印刷選択結果印刷について、対象を「全データ」に変更した場合は、チェックされているテンプレートで全データを全測定点に対して印刷する<br/>
		/// Q1067:1.2　全データ印刷時は印刷実行ダイアログを表示しない対応を行なう
		/// </remarks>
		public void PrintDirectly()
		{
			// Mode is set before setup and render so that RenderingComplete sends the result
			// straight to the printer and then closes the form.
			this._quickReportMode = QuickPrintMode.PrintDirectly;
			bool ret = this.InitializeReportViewer();
			if(!ret)
			{
				this.Dispose();
				return;
			} // if

			// DefaultStyle maps to the Single group, so only the selected single-report template
			// is printed.
			this.CreateQuickReport(SALDUIEnum.DisplayStyle.DefaultStyle);
		}

		/// <summary>
		/// 一連測定ですべてがONのテンプレートを印刷表示
		/// </summary>
		/// <remarks>
		/// Q1067から「一連測定ですべてON」印刷時は印刷実行ダイアログを表示しない対応で当処理追加2019/11/21
		/// </remarks>
		private void CreateQuickReportSelectSetAll()
		{
			// Saved checks and template choices must be applied to the sheet controllers before
			// their SelectedTemplateSheet is read; UpdateHeaderFooter then uses the header texts
			// that were just loaded.
			this.LoadReportFormat();
			this.UpdateHeaderFooter();

			this._selectedTemplate.Clear();

			// Becomes true once any group contributes a template; it decides below whether
			// anything is rendered.
			bool bSelect = false;

			//【条件】　全表示かつ選択パターン空白なし
			if (this._reportSetting.SingleRepPrint == 1)
			{
				// A print flag of 1 marks the group for output; the style passed here always maps
				// to a real group, and the MAX check only guards the list index.
				TemplateSheetGroup eSheet = GetTemplateSheetGroup(SALDUIEnum.DisplayStyle.DefaultStyle);
				if (eSheet != TemplateSheetGroup.MAX)
				{
					// A group with no chosen template is skipped without an error.
					if (this._sheetUCList[(int)eSheet].SelectedTemplateSheet != null)
					{
						//選択したテンプレートを印刷対象テンプレートに登録
						this._selectedTemplate.Add(this._sheetUCList[(int)eSheet].SelectedTemplateSheet);
						bSelect = true;
					}
				}			
			}

			// The Multi, Statistics, Timeline and TD blocks repeat the same test; sheets are
			// appended in that fixed order. For example, with SingleRepPrint = 1, TDRepPrint = 1
			// and both templates chosen, the list becomes [Single, TD].
			if (this._reportSetting.MultiRepPrint == 1)
			{
				TemplateSheetGroup eSheet = GetTemplateSheetGroup(SALDUIEnum.DisplayStyle.MultiRepDispStyle);
				if (eSheet != TemplateSheetGroup.MAX)
				{
					if (this._sheetUCList[(int)eSheet].SelectedTemplateSheet != null)
					{
						//選択したテンプレートを印刷対象に追加
						this._selectedTemplate.Add(this._sheetUCList[(int)eSheet].SelectedTemplateSheet);
						bSelect = true;
					}
				}
			}

			if (this._reportSetting.StatisticsRepPrint == 1)
			{
				TemplateSheetGroup eSheet = GetTemplateSheetGroup(SALDUIEnum.DisplayStyle.StatisticReportDispStyle);
				if (eSheet != TemplateSheetGroup.MAX)
				{
					if (this._sheetUCList[(int)eSheet].SelectedTemplateSheet != null)
					{
						//選択したテンプレートを印刷対象に追加
						this._selectedTemplate.Add(this._sheetUCList[(int)eSheet].SelectedTemplateSheet);
						bSelect = true;
					}
				}
			}

			if (this._reportSetting.TimelineRepPrint == 1)
			{
				TemplateSheetGroup eSheet = GetTemplateSheetGroup(SALDUIEnum.DisplayStyle.TimeLineReportDispStyle);
				if (eSheet != TemplateSheetGroup.MAX)
				{
					if (this._sheetUCList[(int)eSheet].SelectedTemplateSheet != null)
					{
						//選択したテンプレートを印刷対象に追加
						this._selectedTemplate.Add(this._sheetUCList[(int)eSheet].SelectedTemplateSheet);
						bSelect = true;
					}
				}
			}

			if (this._reportSetting.TDRepPrint == 1)
			{
				TemplateSheetGroup eSheet = GetTemplateSheetGroup(SALDUIEnum.DisplayStyle.TDReportDispStyle);
				if (eSheet != TemplateSheetGroup.MAX)
				{
					if (this._sheetUCList[(int)eSheet].SelectedTemplateSheet != null)
					{
						//選択したテンプレートを印刷対象テンプレートに登録
						this._selectedTemplate.Add(this._sheetUCList[(int)eSheet].SelectedTemplateSheet);
						bSelect = true;
					}
				}
			}

			//【テンプレートになにもない場合は当処理を終了】
			if (!bSelect)
			{
				// With no template to print, the form is disposed before any render starts, so
				// RenderingComplete never runs a print.
				Logger.Loggers.UILogger.Error("Not found template sheet for printing");
				this.Dispose();
				return;
			}

			// Starts the asynchronous render; RenderingComplete performs the direct print.
			this.UpdatePreviewCtrl();
		} // CreateQuickReportSelectSetAll()

		/// <summary>
		/// クイックレポート
		/// </summary>
		/// <param name="style">表示中タブ</param>
		private void CreateQuickReport(SALDUIEnum.DisplayStyle style)
		{
			// Applies the saved selections before reading the selected template, so the quick
			// report uses the last saved choice for that group.
			this.LoadReportFormat();
			this.UpdateHeaderFooter();

			// Get selected template
			TemplateSheetGroup eSheet = GetTemplateSheetGroup(style);
			// MAX comes back for display styles that have no template group; both that case and a
			// group with no chosen template end in disposal.
			if ((TemplateSheetGroup.MAX == eSheet) || (null == this._sheetUCList[(int)eSheet].SelectedTemplateSheet))
			{
				Logger.Loggers.UILogger.Error("クイックレポート時にテンプレートシートがない");
				this.Dispose();
				return;
			} // if

			// Exactly one sheet is rendered on this path.
			this._selectedTemplate.Clear();
			this._selectedTemplate.Add(this._sheetUCList[(int)eSheet].SelectedTemplateSheet);

			this.UpdatePreviewCtrl();
		} // CreateQuickReport(SALDUIEnum.DisplayStyle)

		/// <summary>
		/// SALDUIEnum.DisplayStyle→TemplateSheetGroup
		/// </summary>
		/// <param name="style">表示中タブ</param>
		private SALDReport.TemplateSheetGroup GetTemplateSheetGroup(SALDUIEnum.DisplayStyle style)
		{
			// MAX acts as the "no group" sentinel; callers test for it before indexing
			// _sheetUCList.
			SALDReport.TemplateSheetGroup ret = TemplateSheetGroup.MAX;

			switch (style)
			{
				case SALDUIEnum.DisplayStyle.DefaultStyle:
					ret = TemplateSheetGroup.Single;
					break;
				case SALDUIEnum.DisplayStyle.MultiRepDispStyle:
					ret = TemplateSheetGroup.Multi;
					break;
				case SALDUIEnum.DisplayStyle.StatisticReportDispStyle:
					ret = TemplateSheetGroup.Statistics;
					break;
				case SALDUIEnum.DisplayStyle.TimeLineReportDispStyle:
					ret = TemplateSheetGroup.Timeline;
					break;
				case SALDUIEnum.DisplayStyle.TDReportDispStyle:
					ret = TemplateSheetGroup.TD;
					break;
				default:
					ret = TemplateSheetGroup.MAX;
					break;
			} // switch

			return ret;
		}

		/// <summary>
		/// クイックレポート（オプテック向け）
		/// </summary>
		/// <param name="opttempsheet">表示中タブ</param>
		public void PrintDirectlyOptTempSheet(SALDReport.TemplateSheet opttempsheet)
		{
			// The same direct-print flow as PrintDirectly, but the caller supplies the template
			// sheet.
			this._quickReportMode = ReportFormUIControllerForm.QuickPrintMode.PrintDirectly;
			bool ret = this.InitializeReportViewer();
			if(!ret)
			{
				this.Dispose();
				return;
			} // if

			// The sheet controllers' check states and saved selections are not consulted on this
			// path.
			this.CreateQuickReportOptTempSheet(opttempsheet);
		} // PrintDirectlyOptTempSheet(SALDReport.TemplateSheet)

		/// <summary>
		/// クイックレポート（オプテック向け）
		/// </summary>
		/// <param name="opttempsheet">印刷テンプレート</param>
		private void CreateQuickReportOptTempSheet(SALDReport.TemplateSheet opttempsheet)
		{
			// LoadReportFormat is not called here, so the header texts come from whatever
			// _headerFooterData holds at this point.
			this.UpdateHeaderFooter();

			// Get selected template

			this._selectedTemplate.Clear();
			// Only the caller's sheet is rendered and printed.
			this._selectedTemplate.Add(opttempsheet);

			this.UpdatePreviewCtrl();
		} // CreateQuickReportOptTempSheet(SALDReport.TemplateSheet)
        
		/// <summary>
		/// クイックレポートで複数印刷（オプテック向け）
		/// </summary>
		/// <param name="templeteList">印刷テンプレートリスト</param>
		/// <param name="directPrintEnd">印刷終了時のイベント（オーバライド不要）</param>
		/// <returns></returns>
		public bool PrintDirectlyOptTempSheets(List<SALDReport.TemplateSheet> templeteList, EventDirectPrintEndHandler directPrintEnd)
		{
			// Mode, print controller and callback are set before setup so that RenderingComplete
			// prints with StandardPrintController and then reports the result through
			// directPrintEnd.
			this._quickReportMode = ReportFormUIControllerForm.QuickPrintMode.PrintDirectly;
			// StandardPrintController prints without the status dialog that the default WinForms
			// print controller shows.
			this._printcontrol = new System.Drawing.Printing.StandardPrintController();
			this._directPrintEnd = directPrintEnd;

			bool ret = this.InitializeReportViewer();
			if (!ret)
			{
				this.Dispose();
				// A false return tells the caller that nothing was rendered and that
				// directPrintEnd will not be called.
				return false;
			} // if

			this.UpdateHeaderFooter();

			// Get selected template
			this._selectedTemplate.Clear();
			// Sheets are kept in the caller's order; entries are not checked for null here.
			foreach (var opttempsheet in templeteList)
			{
				this._selectedTemplate.Add(opttempsheet);
            }

			this.UpdatePreviewCtrl();

			// True only means the render was started; the print outcome arrives later through
			// directPrintEnd.
			return true;
		}

		
		/// <summary>
		/// ReportFormの初期化
		/// </summary>
		private bool InitializeReportViewer()
		{
			// Create template sheet controller
			// テンプレートシートコントローラーを作る
			for (int i = 0; i < System.Enum.GetValues(typeof(TemplateSheetGroup)).Length - 1 ; ++i)
			{
				// The loop makes one controller per enum value minus one, leaving MAX out, so list
				// index i lines up with group value i for the (int)group lookups used throughout.
				ReportSheetUIController suc = new ReportSheetUIController();
				suc.Dock = DockStyle.Top;
				suc.TabIndex = i;
				this._sheetUCList.Add(suc);
			} // for
			// Reversed only for AddRange so that the Top-docked panel receives the controllers in
			// reverse order; the second Reverse restores the index-to-group mapping the rest of
			// the class relies on.
			this._sheetUCList.Reverse();
			base.SheetSettingPnl.Controls.AddRange(this._sheetUCList.ToArray());
			this._sheetUCList.Reverse();

			// Each selector gets its label from a resource string; this requires the list to hold
			// entries up to the TD index.
			this._sheetUCList[(int)TemplateSheetGroup.Single].SheetTypeText = Message.Properties.Resources.IDS_10862;
			this._sheetUCList[(int)TemplateSheetGroup.Multi].SheetTypeText = Message.Properties.Resources.IDS_10863;
			this._sheetUCList[(int)TemplateSheetGroup.Statistics].SheetTypeText = Message.Properties.Resources.IDS_10864;
			this._sheetUCList[(int)TemplateSheetGroup.Timeline].SheetTypeText = Message.Properties.Resources.IDS_10865;
			this._sheetUCList[(int)TemplateSheetGroup.TD].SheetTypeText = Message.Properties.Resources.IDS_10866;

			// Create temp directory

			string temporaryFolderPath = string.Empty;
			// The system temp folder is the creator's working folder; a SecurityException or a
			// missing folder returns false, and every caller then disposes the form.
			try
			{
				temporaryFolderPath = Path.GetTempPath();
			}
			catch (System.Security.SecurityException)
			{
				// Permission denied to get environment variable
				return false;
			}
			if (!Directory.Exists(temporaryFolderPath))
			{
				return false;
			}

			// Setup report creator
			this._reportCreater.Setup(this._reportSetting.GetSettingsSpec().ReportBaseFolderPath, temporaryFolderPath);		//20131212
			foreach (SALDReport.TemplateSheet sheet in this._reportCreater.AllTemplate)
			{
				// Templates whose group is undefined or MAX are skipped, so every GroupName that
				// reaches the indexer is a valid list index.
				if( !Enum.IsDefined(typeof(SALDReport.TemplateSheetGroup), sheet.GroupName) || SALDReport.TemplateSheetGroup.MAX == sheet.GroupName)	//20130131 new
				{
					continue;
				} // if
				// Each template is offered only in its own group's selector.
				this._sheetUCList[(int)sheet.GroupName].AddTemplate(sheet);
			} // foreach

			return true;
		}

		/// <summary>
		/// レポートのデータを初期化
		/// </summary>
		private void SetSALDReportData()
		{
			// Top-level result and title data are shared by every report section.
			this._reportData.ResultData = this._reportMgr.ResultData;
			this._reportData.TitleData = this._reportMgr.TitleData;

			// シングルレポートをセット...
			for (int i = 0; i < this._reportMgr.SingleReports.Count; i++)
			{
				// One MeasResultData per single report; TitleDataForSingleReports is indexed by
				// the same i, so it needs at least SingleReports.Count entries.
				SALDReport.ReportData.MeasResultData rData = new SALDReport.ReportData.MeasResultData();
				rData.TitleData = (SALDReport.ReportData.ITitleData)this._reportMgr.TitleDataForSingleReports[i];
				rData.SoftwareData = this._reportMgr.SingleReports[i].SoftwareData;
				rData.SampleData = this._reportMgr.SingleReports[i].SampleData;
				rData.CondData = this._reportMgr.SingleReports[i].CondsData;
				rData.CalcCondData = this._reportMgr.SingleReports[i].CalcCondsData;
				rData.DisplayData = this._reportMgr.SingleReports[i].DisplayData;
				rData.AbstractData = this._reportMgr.SingleReports[i].AbstractData;
				rData.GraphData = this._reportMgr.SingleReports[i].GraphData;
				rData.ParticleDistributionData = this._reportMgr.SingleReports[i].ParticleDistributionData; //20160307
				rData.LightPowerData = this._reportMgr.SingleReports[i].LightPowerData;
				// Each Add increases _reportData.Count by one, which the Print handler's page
				// estimate uses.
				this._reportData.Add(rData);
			} // for i

			// オーバーラップレポートをセット...
			if (null != this._reportMgr.OverlapReport)
			{
				// Optional sections are copied only when the manager has them; otherwise the
				// matching data is set to null explicitly.
				SALDReport.ReportData.OverlapResultData oData = new SALDReport.ReportData.OverlapResultData();
				oData.SampleData = this._reportMgr.OverlapReport.SampleData;
				oData.AbstractData = this._reportMgr.OverlapReport.AbstractData;
				oData.CalcCondData = this._reportMgr.OverlapReport.CalcCondData;
				oData.Software = this._reportMgr.OverlapReport.SoftwareData;
				oData.GraphData = this._reportMgr.OverlapReport.GraphData;
				oData.Legend = this._reportMgr.OverlapReport.Legend;
				this._reportData.OverlapData = oData;
			}
			else
			{
				// The explicit null clears the slot rather than leaving whatever the creator's
				// data held before.
				this._reportData.OverlapData = null;
			}

			// ヒストグラムレポートをセット...
			if (null != this._reportMgr.StatisticsReport)
			{
				SALDReport.ReportData.StatisticsResultData sData = new SALDReport.ReportData.StatisticsResultData();
				sData.Statistics = this._reportMgr.StatisticsReport.StatisticsData;
				sData.CalcCond = this._reportMgr.StatisticsReport.CalcCondData;
				sData.GraphData = this._reportMgr.StatisticsReport.GraphData;
				sData.Software = this._reportMgr.StatisticsReport.Software;
				this._reportData.StatisticsData = sData;
			}
			else
			{
				this._reportData.StatisticsData = null;
			}

			// タイムラインレポートをセット...
			if (null != this._reportMgr.TimelineReport)
			{
				SALDReport.ReportData.TimelineResultData sData = new SALDReport.ReportData.TimelineResultData();
				sData.Timeline = this._reportMgr.TimelineReport.Timeline;
				sData.CalcCond = this._reportMgr.TimelineReport.CalcCond;
				sData.Software = this._reportMgr.TimelineReport.Software;
				sData.Display = this._reportMgr.TimelineReport.Display;
				sData.GraphData = this._reportMgr.TimelineReport.GraphData;
				sData.Legend = this._reportMgr.TimelineReport.Legend;
				this._reportData.TimelineData = sData;
			}
			else
			{
				this._reportData.TimelineData = null;
			}


			// TDレポートをセット...
			if (null != this._reportMgr.ThreeDReport)
			{
				SALDReport.ReportData.ThreeDResultData tData = new SALDReport.ReportData.ThreeDResultData();
				tData.CalcCond = this._reportMgr.ThreeDReport.CalcCond;
				tData.Software = this._reportMgr.ThreeDReport.Software;
				tData.GraphData = this._reportMgr.ThreeDReport.GraphData;
				this._reportData.ThreeDData = tData;
			}
			else
			{
				this._reportData.ThreeDData = null;
			}	

			// ダイアグレポートをセット...
			if (null != this._reportMgr.DiagReport)
			{
				SALDReport.ReportData.DiagResultData dData = new SALDReport.ReportData.DiagResultData();
				dData.Software = this._reportMgr.DiagReport.SoftwareData;
				dData.DiagDisplay = this._reportMgr.DiagReport.DiagDisplayData;
				dData.GraphData = this._reportMgr.DiagReport.GraphData;
				dData.DiagLightPowerData = this._reportMgr.DiagReport.DiagLightPowerData;
				this._reportData.DiagData = dData;
			}
			else
			{
				this._reportData.DiagData = null;
			}
		} // SetSALDReportData()

		/// <summary>
		/// 印刷するテンプレートシートを更新
		/// </summary>
		private void UpdateSelectedTemplate()
		{
			// Rebuilds the print list from the UI's check states; unchecked groups never
			// contribute.
			this._selectedTemplate.Clear();

			// Any nonzero setting switches to all-pattern mode, in which every template of a
			// checked group is printed instead of only the selected one.
			if(WingSALD_II.ReportFormUIController.Properties.Settings.Default.DevTestAllPatternTempPrintMode == 0)
			{
				this.IsAllPatternTempPrintMode = false;
			}else
			{
				this.IsAllPatternTempPrintMode = true;
			}

			// Sheets are collected in list order, which is group order.
			foreach (ReportSheetUIController suc in this._sheetUCList)
			{
				if (suc.Checked)
				{
					if(this.IsAllPatternTempPrintMode == false)
					{
						// In normal mode a checked group with no chosen template adds nothing. For
						// example, with Single and Statistics checked and templates chosen for
						// both, two sheets result.
						TemplateSheet selectedTemplate = suc.SelectedTemplateSheet;
						if (selectedTemplate != null)
						{
							this._selectedTemplate.Add(selectedTemplate);
						} // if
					}else
					{
						// In all-pattern mode every non-null template in the group's list is
						// added.
						List<TemplateSheet> templist = suc.TemplateSheetList;
						foreach(TemplateSheet t in templist)
						{
							if(t != null)
							{
								this._selectedTemplate.Add(t);
							}
						} // foreach
					} // if
				} // if
			} // foreach
		} // UpdateSelectedTemplate

		/// <summary>
		/// ヘッダー情報の更新
		/// </summary>
		private void UpdateHeaderFooter()
		{
			// In every quick mode the header is forced on; because the enum has four values, the
			// header is cleared only in Off mode with the header checkbox unchecked.
			if (base.PrintHeaderCheked
				|| (ReportFormUIControllerForm.QuickPrintMode.CopyToClipBoard == this._quickReportMode)	//report_copy_header_footer
				|| (ReportFormUIControllerForm.QuickPrintMode.PrintDirectly == this._quickReportMode)
				|| (ReportFormUIControllerForm.QuickPrintMode.ShowPrintDialog == this._quickReportMode))
			{
				this._reportMgr.HeaderLeftText = this._headerFooterData.HeaderLeftText;
				this._reportMgr.HeaderMiddleText = this._headerFooterData.HeaderMiddleText;
				this._reportMgr.HeaderRightText = this._headerFooterData.HeaderRightText;
			}
			else
			{
				// Empty strings clear any header text left on the manager by an earlier call.
				this._reportMgr.HeaderLeftText = string.Empty;
				this._reportMgr.HeaderMiddleText = string.Empty;
				this._reportMgr.HeaderRightText = string.Empty;
			}
			if (base.PrintFooterChecked
				|| (ReportFormUIControllerForm.QuickPrintMode.CopyToClipBoard == this._quickReportMode)	//report_copy_header_footer
				|| (ReportFormUIControllerForm.QuickPrintMode.PrintDirectly == this._quickReportMode)
				|| (ReportFormUIControllerForm.QuickPrintMode.ShowPrintDialog == this._quickReportMode))
			{
				// The footer follows the same rule as the header, using the footer checkbox.
				this._reportMgr.FooterText = this._headerFooterData.FooterText;
			}
			else
			{
				this._reportMgr.FooterText = string.Empty;
			}

			//ヘッダー左にログイン中の操作者の名前を自動記入
			if ( this.spec.OptModeSW_P11 >= 1)
			{
				// With OptModeSW_P11 at 1 or more, the left header is replaced by the user's full
				// name even when the header checkbox is off; with no logged-in user it becomes
				// empty.
				IAtstUser ret = AtstUserMgr.Instance.CurrentAtstUser;		//ログイン中のユーザ名
				if (ret != null)
				{
					this._reportMgr.HeaderLeftText = ret.UserFullName;
				}else
				{
					this._reportMgr.HeaderLeftText = string.Empty;
				}
			}
		} // UpdateHeaderFooter

		/// <summary>
		/// プレビューを更新
		/// </summary>
		private void UpdatePreviewCtrl()
		{
			// An empty selection clears the preview instead of calling CreateReport.
			if (this._selectedTemplate.Count != 0)
			{
				this._reportCreater.CreateReport(this._selectedTemplate);
			}
			else
			{
				base.reportPreviewControl1.ClearReport();
			} // if
		} // UpdatePreviewCtrl()

		/// <summary>
		/// 印刷設定ファイルを読み込む/反映
		/// </summary>
		private void LoadReportFormat()
		{
			// With no settings object, the sheet controllers and header/footer state keep their
			// current values.
			if (null == this._reportSetting)
			{
				return;
			} // if

			// Flags are stored as integers, and only a value of 1 counts as checked.
			this._sheetUCList[(int)TemplateSheetGroup.Single].Checked = (1 == this._reportSetting.SingleRepPrint);
			this._sheetUCList[(int)TemplateSheetGroup.Multi].Checked = (1 == this._reportSetting.MultiRepPrint);
			this._sheetUCList[(int)TemplateSheetGroup.Statistics].Checked = (1 == this._reportSetting.StatisticsRepPrint);
			this._sheetUCList[(int)TemplateSheetGroup.Timeline].Checked = (1 == this._reportSetting.TimelineRepPrint);
			this._sheetUCList[(int)TemplateSheetGroup.TD].Checked = (1 == this._reportSetting.TDRepPrint);

			// Restores each group's saved template choice into its selector.
			this._sheetUCList[(int)TemplateSheetGroup.Single].SetSelectedTemplateSheet(this._reportSetting.SingleRepTmpl);
			this._sheetUCList[(int)TemplateSheetGroup.Multi].SetSelectedTemplateSheet(this._reportSetting.MultiRepTmpl);
			this._sheetUCList[(int)TemplateSheetGroup.Statistics].SetSelectedTemplateSheet(this._reportSetting.StatisticsRepTmpl);
			this._sheetUCList[(int)TemplateSheetGroup.Timeline].SetSelectedTemplateSheet(this._reportSetting.TimelineRepTmpl);
			this._sheetUCList[(int)TemplateSheetGroup.TD].SetSelectedTemplateSheet(this._reportSetting.TDRepTmpl);

			// The texts go only into _headerFooterData here; UpdateHeaderFooter copies them to the
			// manager later.
			base.PrintHeaderCheked = (1 == this._reportSetting.HeaderPrint);
			base.PrintFooterChecked = (1 == this._reportSetting.FooterPrint);
			this._headerFooterData.HeaderLeftText = this._reportSetting.HeaderLeftString;
			this._headerFooterData.HeaderMiddleText = this._reportSetting.HeaderMiddleString;
			this._headerFooterData.HeaderRightText = this._reportSetting.HeaderRightString;
			this._headerFooterData.FooterText = this._reportSetting.FooterString;
		} // LoadReportFormat

		/// <summary>
		/// 印刷設定ファイルを保存
		/// </summary>
		private void SaveReportFormat()
		{
			// Nothing is saved when the settings object is null.
			if (null == this._reportSetting)
			{
				return;
			} // if

			// Mirror of LoadReportFormat: UI state goes back into the settings object as 1 or 0.
			this._reportSetting.SingleRepPrint = (this._sheetUCList[(int)TemplateSheetGroup.Single].Checked ? 1 : 0);
			this._reportSetting.MultiRepPrint = (this._sheetUCList[(int)TemplateSheetGroup.Multi].Checked ? 1 : 0);
			this._reportSetting.StatisticsRepPrint = (this._sheetUCList[(int)TemplateSheetGroup.Statistics].Checked ? 1 : 0);
			this._reportSetting.TimelineRepPrint = (this._sheetUCList[(int)TemplateSheetGroup.Timeline].Checked ? 1 : 0);
			this._reportSetting.TDRepPrint = (this._sheetUCList[(int)TemplateSheetGroup.TD].Checked ? 1 : 0);

			this._reportSetting.SingleRepTmpl = this._sheetUCList[(int)TemplateSheetGroup.Single].GetSelectedTemplateSheet();
			this._reportSetting.MultiRepTmpl = this._sheetUCList[(int)TemplateSheetGroup.Multi].GetSelectedTemplateSheet();
			this._reportSetting.StatisticsRepTmpl = this._sheetUCList[(int)TemplateSheetGroup.Statistics].GetSelectedTemplateSheet();
			this._reportSetting.TimelineRepTmpl = this._sheetUCList[(int)TemplateSheetGroup.Timeline].GetSelectedTemplateSheet();
			this._reportSetting.TDRepTmpl = this._sheetUCList[(int)TemplateSheetGroup.TD].GetSelectedTemplateSheet();

			this._reportSetting.HeaderPrint = (base.PrintHeaderCheked ? 1 : 0);
			this._reportSetting.FooterPrint = (base.PrintFooterChecked ? 1 : 0);
			// Saved from _headerFooterData, not from the manager, so an auto-inserted user name is
			// never written into the settings.
			this._reportSetting.HeaderLeftString = this._headerFooterData.HeaderLeftText;
			this._reportSetting.HeaderMiddleString = this._headerFooterData.HeaderMiddleText;
			this._reportSetting.HeaderRightString = this._headerFooterData.HeaderRightText;
			this._reportSetting.FooterString = this._headerFooterData.FooterText;

			// Save additional report setting to IEF to operation history
			// 印刷ヘッダー・フッター設定をファイルに出力
			List<string> ModLists = null;		//2015.10.02 R36
			// CheckModify compares against the construction-time clone and fills ModLists; each
			// changed item is logged as a separate event under the current user name.
			if (this.spec.OptModeSW_P11 >= 1)
			{
				if(this._reportSetting.CheckModify(InitReportSetting, ref ModLists))
				{
					string userName = AtstUserMgr.Instance.CurrentAtstUserName;
					foreach(string modItem in ModLists)
					{
						P11EventChgReportPrint p11event = new P11EventChgReportPrint(userName, modItem, false);
						p11event.SetEventSecDB();
					} // foreach	
				}
			}

			// The settings file is written on every call, whether or not the logging option is on.
			ViewSettingsMgr.Instance.SaveRepCndFile(this._reportSetting.GetSettingsSpec().ReportSettingsFileCurrentPath, this._reportSetting);
		} // SaveReportFormat

		/// <summary>
		/// formの表示のときに呼ばれる
		/// イベント。ここで初期化
		/// 処理を行っている
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// On the interactive path the selectors are built here; each quick-mode method builds
			// them itself instead.
			bool ret = this.InitializeReportViewer();
			if(!ret)
			{
				this.Dispose();
				return;
			} // if

			// TemplateChange is subscribed only after the saved selections are applied, so any
			// change raised while loading them does not reach the handler.
			this.LoadReportFormat();
			foreach (ReportSheetUIController suc in this._sheetUCList)
			{
				suc.TemplateChange += new EventHandler(this.sheetUIController_TemplateChange);
			} // foreach

			// The initial preview is rendered through the same steps as the Update button; the
			// null arguments are not used.
			this.ReportFormUIController_UpdatePreviewBtn(null, null);
		} // OnLoad

		#region Event Handler

		/// <summary>
		/// プリンタ設定ボタン押下時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReportFormUIController_PrinterSettingsBtnClick(object sender, EventArgs e)
		{
			// Show printer setting dialog to change report print setting
			// 印刷設定ダイアログを表示
			DialogResult chRet = this._printSettingsMgr.ShowPringDialog(this);
			// OK in the printer dialog immediately runs the full Print-button path with the new
			// page settings.
			if (chRet == System.Windows.Forms.DialogResult.OK)
			{
				this.ReportFormUIController_PrintBtnClick(sender, e);
			}
		} // ReportFormUIController_PrinterSettingsBtnClick

		/// <summary>
		/// レポート描画開始受信ハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void reportPreviewControl1_RenderingBegin(object sender, EventArgs e)
		{

		} // reportPreviewControl1_RenderingBegin

		/// <summary>
		/// レポート描画完了通知受信ハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void reportPreviewControl1_RenderingComplete(object sender, EventArgs e)
		{
			//レポートフォーム表示（印刷）
			if (ReportFormUIControllerForm.QuickPrintMode.ShowPrintDialog != this._quickReportMode)
			{
				// In direct-print mode the report is printed, and the result is passed to the
				// completion callback when one was supplied.
				if (ReportFormUIControllerForm.QuickPrintMode.PrintDirectly == this._quickReportMode)
				{
					bool retStatus = base.reportPreviewControl1.PrintDirectly(this._printSettingsMgr.ReportPageSettings, this._waitForm, this._printcontrol);

					if (this._directPrintEnd != null)
						this._directPrintEnd(retStatus);
				}
				else if (ReportFormUIControllerForm.QuickPrintMode.CopyToClipBoard == this._quickReportMode)
				{
					// Clipboard mode copies the rendered report; disposal follows below.
					base.reportPreviewControl1.CopyToClipBoard();
				}
				else if (ReportFormUIControllerForm.QuickPrintMode.Off == this._quickReportMode)	//ボタンイベントで印刷
				{
					//印刷処理（レポートが更新されていない場合にレポート未印字で印刷されてしまう対応修正）
					if (this._printOperation)
					{
						// In Off mode a print happens only when the Print button set
						// _printOperation; the flag is reset so that later renders from preview
						// updates or template changes do not print again.
						base.reportPreviewControl1.PrintDirectly(this._printSettingsMgr.ReportPageSettings, this._waitForm, this._printcontrol);
						this._printOperation = false;
					}
                    
					// Every completed render in Off mode switches the preview to print-layout
					// view.
					base.reportPreviewControl1.SetPrintLayoutMode(true);
				}
			}

			//クイックレポートの場合はフォームを閉じる
			if (ReportFormUIControllerForm.QuickPrintMode.Off != this._quickReportMode)
			{
				// Every non-Off mode closes the form after its first completed render, including
				// ShowPrintDialog, which does nothing else in this handler.
				this.Dispose();
			} // if
		} // reportPreviewControl1_RenderingComplete

		/// <summary>
		/// レポートビュアーにPrintReporイベントが送られてきたので、
		/// 印刷フォームを表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void reportPreviewControl1_PrintReport(object sender, System.EventArgs e)
		{
			//レポートフォーム表示
			if (ReportFormUIControllerForm.QuickPrintMode.ShowPrintDialog != this._quickReportMode)
			{
				if (ReportFormUIControllerForm.QuickPrintMode.PrintDirectly == this._quickReportMode)
				{
					base.reportPreviewControl1.PrintDirectly(this._printSettingsMgr.ReportPageSettings, this._waitForm, this._printcontrol);
				}
				else if (ReportFormUIControllerForm.QuickPrintMode.CopyToClipBoard == this._quickReportMode)
				{
					base.reportPreviewControl1.CopyToClipBoard();
				}
				else if (ReportFormUIControllerForm.QuickPrintMode.Off == this._quickReportMode)	//ボタンイベントで印刷
				{
					//印刷処理（レポートが更新されていない場合にレポート未印字で印刷されてしまう対応修正）
					if (this._printOperation)
					{
						base.reportPreviewControl1.PrintDirectly(this._printSettingsMgr.ReportPageSettings, this._waitForm, this._printcontrol);
						this._printOperation = false;
					}

					base.reportPreviewControl1.SetPrintLayoutMode(true);
				}
			}

			//クイックレポートの場合はフォームを閉じる
			if (ReportFormUIControllerForm.QuickPrintMode.Off != this._quickReportMode)
			{
				this.Dispose();
			} // if
		} // reportPreviewControl1_PrintReport

		/// <summary>
		/// printReport1のPrintレポートボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReportFormUIController_PrintBtnClick(object sender, EventArgs e)
		{
			// Order matters: the current selection and header/footer texts are fixed and saved
			// before the page estimate and render use them.
			this.UpdateSelectedTemplate();
			this.UpdateHeaderFooter();
			this.SaveReportFormat();

			//印刷処理（レポートが更新されていない場合にレポート未印字で印刷されてしまう対応修正）
			this._printOperation = (this._selectedTemplate.Count != 0);	//テンプレートを選択している場合はON

            // レポートのページ数推定
			int numPages = 0;
			// The page estimate per sheet group is: Single gives one page per result, Multi gives
			// count/60 + 1, Statistics gives 2, Timeline gives count/70 + 1, and anything else
			// gives 1. For example, 100 results with Single and Multi sheets gives 100 + 1 + 1 =
			// 102 pages.
			for (int i = 0; i < this._selectedTemplate.Count; ++i)
			{
				SALDReport.TemplateSheet sheet = this._selectedTemplate[i];
				switch (sheet.GroupName)
				{
					case TemplateSheetGroup.Single:
						numPages += this._reportData.Count;
						break;
					case TemplateSheetGroup.Multi:
						numPages += (int)(this._reportData.Count / 60.0) + 1;
						break;
					case TemplateSheetGroup.Statistics:
						numPages += 2;
						break;
					case TemplateSheetGroup.Timeline:
						numPages += (int)(this._reportData.Count / 70.0) + 1;
						break;
					case TemplateSheetGroup.TD:
					default:
						// 3DとDIAG
						numPages += 1;
						break;
				}
			} // for (int i = 0; i < this._selectedTemplate.Count; ++i)
			
            // 50ページを超える場合には全データを出力したことになる
			if (50 < numPages)
			{
				// Above 50 estimated pages, ResumeMode is set, settings are saved again, and the
				// form is disposed without rendering or printing. For example, 10 results with
				// Single, Multi and Statistics sheets gives 13 pages and takes the render path
				// instead.
				this.ResumeMode = true;
				this.SaveReportFormat();
				this.Dispose();
			}
			else
			{
				// The render starts here, and RenderingComplete prints because _printOperation was
				// set above.
				this.UpdatePreviewCtrl();
			} // if
		} // ReportFormUIController_PrintBtnClick

		/// <summary>
		/// OKボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReportFormUIController_OKButtonClick(object sender, EventArgs e)
		{
			// OK only persists settings; it does not render or print.
			this.SaveReportFormat();
		} // ReportFormUIController_OKButtonClick

		/// <summary>
		/// Update previewボタンクリックイベント
		/// </summary>
		/// <param name="sender">oreviewボタンクリックイベント元</param>
		/// <param name="e"></param>
		private void ReportFormUIController_UpdatePreviewBtn(object sender, EventArgs e)
		{
			// Same order as printing, without saving or arming a print.
			this.UpdateSelectedTemplate();
			this.UpdateHeaderFooter();
			this.UpdatePreviewCtrl();
		} // ReportFormUIController_UpdatePreviewBtn

		/// <summary>
		/// ヘッダー/フッター設定ボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReportFormUIController_EditHeaderFooterBtnClick(object sender, EventArgs e)
		{
			// The dialog edits copies of the texts; _headerFooterData changes only on OK, and the
			// preview is not re-rendered here.
			ReportSetHeaderFormUIController reportSetFr = new ReportSetHeaderFormUIController(this.spec);

			// Innitialize
			// 値を全て初期化する代入...
			reportSetFr.HeaderLeftText = this._headerFooterData.HeaderLeftText;
			reportSetFr.HeaderMiddleText = this._headerFooterData.HeaderMiddleText;
			reportSetFr.HeaderRightText = this._headerFooterData.HeaderRightText;
			reportSetFr.FooterText = this._headerFooterData.FooterText;

			if (DialogResult.OK == reportSetFr.ShowDialog())
			{
				// Sets to data
				// データへセットするように代入...
				this._headerFooterData.HeaderLeftText = reportSetFr.HeaderLeftText;
				this._headerFooterData.HeaderMiddleText = reportSetFr.HeaderMiddleText;
				this._headerFooterData.HeaderRightText = reportSetFr.HeaderRightText;
				this._headerFooterData.FooterText = reportSetFr.FooterText;
			} // if
			// The dialog is disposed explicitly because ShowDialog does not dispose a modal form.
			reportSetFr.Dispose();
		} // ReportFormUIController_EditHeaderFooterBtnClick

		/// <summary>
		/// 印刷シートを初期化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sheetUIController_TemplateChange(object sender, EventArgs e)
		{
			// A template change re-renders with the new selection but leaves header and footer
			// texts as they were.
			this.UpdateSelectedTemplate();
			this.UpdatePreviewCtrl();
		} // sheetUIController_TemplateChange

		/// <summary>
		/// siteから読み込んだ時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReportFormUIController_formLoad(object sender, EventArgs e)
		{
			// Restores the saved window placement and zoom when the form loads.
			this.LoadViewProperties();
		} // ReportFormUIController_formLoad

		/// <summary>
		/// ビューの制御
		/// </summary>
		private void LoadViewProperties()
		{
			// A saved size of exactly 1×1 is treated as having no saved view, so default state and
			// zoom are used and location and size are left alone.
			if (WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewSize.Width == 1
				&& WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewSize.Height == 1)
			{
				this.WindowState = FormWindowState.Normal;
				base.reportPreviewControl1.ZoomModeTypeInt = 0;
				base.reportPreviewControl1.ZoomPercent = 100;
				return;
			}

			this.Location = WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewLocation;
			this.Size = WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewSize;
			// Only Maximized is restored; any other saved state opens as Normal.
			switch ((FormWindowState)WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewWinState)
			{
				case FormWindowState.Maximized:
					this.WindowState = FormWindowState.Maximized;
					break;
				default:
					this.WindowState = FormWindowState.Normal;
					break;
			} // switch

			// Zoom mode and percent are handed to the preview control unchanged.
			base.reportPreviewControl1.ZoomModeTypeInt = WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewZoomMode;
			base.reportPreviewControl1.ZoomPercent = WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewZoomPercent;
		} // LoadViewProperties

		/// <summary>
		/// siteを閉じた時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReportFormUIController_formClosing(object sender, FormClosingEventArgs e)
		{
			// Persists window placement and zoom on every close.
			this.SaveViewProperties();
		} // ReportFormUIController_formClosing

		/// <summary>
		/// ビューの保存
		/// bug-2853
		/// </summary>
		private void SaveViewProperties()
		{
			//初回で保存したフォーム位置、最大化情報の記憶を、常に最後に閉じたフォーム状態で起動するよう修正。これによりWindowStateに関わらずnormalで保存していたRestoreBoundsを直接保存するよう修正。
			var windowState = this.WindowState;
			// When maximized or minimized, RestoreBounds gives the normal-state rectangle, so the
			// form reopens at its normal size while the saved state restores maximization.
			Rectangle rect = (windowState == FormWindowState.Normal)
				? this.Bounds
				: this.RestoreBounds;

			WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewLocation = rect.Location;
			WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewSize = rect.Size;
			WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewWinState = (int)windowState;
			WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewZoomMode = base.reportPreviewControl1.ZoomModeTypeInt;
			WingSALD_II.ReportFormUIController.Properties.Settings.Default.ReportViewZoomPercent = base.reportPreviewControl1.ZoomPercent;
			// Writes the user-scoped application settings so that the next LoadViewProperties sees
			// them.
			WingSALD_II.ReportFormUIController.Properties.Settings.Default.Save();
		} // SaveViewProperties


		#endregion



		#region Windows フォーム デザイナにより生成されたコード
		/// <summary>
		/// デザイナのサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Because this is a struct held in a field, assignments through this._headerFooterData
        /// change the field itself; a local copy would not.
        /// </summary>
        private struct HeaderFooterInfo
			{
				#region Member Variables

				/// <summary>
				/// ヘッダーの左テキスト
				/// </summary>
				/// <remarks>ヘッダ左文字列.</remarks>
				public string HeaderLeftText;

				/// <summary>
				/// ヘッダーの中央テキスト
				/// </summary>
				/// <remarks>ヘッダ中文字列.</remarks>
				public string HeaderMiddleText;

				/// <summary>
				/// ヘッダーの右テキスト
				/// </summary>
				/// <remarks>ヘッダ右文字列.</remarks>
				public string HeaderRightText;

				/// <summary>
				/// フッターテキスト
				/// </summary>
				public string FooterText;

				#endregion
			}
		
		/// <summary>
		/// コンポーネントの初期化
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "ReportFormUIControllerForm";
		}


		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">
		/// マネージ リソースを破棄する場合は true を指定し、そうでない場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes components only when disposing managed resources and the container exists;
			// base disposal always follows.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	} // class ReportFormUIControllerForm
} // namespace ReportFormUIController
