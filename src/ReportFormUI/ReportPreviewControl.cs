using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using SALDReport;
using WingSALD_II.Logger;
using WingSALD_II.SALDSettings;
using WingSALD_II.UIComponent;

namespace WingSALD_II.ReportFormUI
{
	/// <summary>
	/// レポートのプレビュー: shows, prints and copies the pages of its report creater.
	/// </summary>
	public class ReportPreviewControl : UserControl
	{
		/// <summary>Raised before a created report is shown.</summary>
		public event EventHandler RenderingBegin;
		/// <summary>Raised after a created report is shown.</summary>
		public event EventHandler RenderingComplete;

		private PrintPreviewControl printPreviewControl1;
		private readonly ReportCreater _reportCreater = new ReportCreater();
		private IMainUIControllerSpec _spec;
		private int _zoomModeTypeInt;
		private int _zoomPercent = 100;

		public ReportPreviewControl()
		{
			this.InitializeComponent();
			this._reportCreater.ReportCreated += new EventHandler(this.reportCreater_ReportCreated);
		} // ReportPreviewControl()

		public ReportCreater ReportCreater
		{
			get { return this._reportCreater; }
		}

		/// <summary>0: whole page; otherwise ZoomPercent applies.</summary>
		public int ZoomModeTypeInt
		{
			get { return this._zoomModeTypeInt; }
			set { this._zoomModeTypeInt = value; this.ApplyZoom(); }
		}

		public int ZoomPercent
		{
			get { return this._zoomPercent; }
			set { this._zoomPercent = value; this.ApplyZoom(); }
		}

		public void SetSettingsSpec(IMainUIControllerSpec spec)
		{
			this._spec = spec;
		} // SetSettingsSpec

		/// <summary>
		/// Shows (true) or hides the page preview.
		/// </summary>
		public void SetPrintLayoutMode(bool printLayout)
		{
			this.printPreviewControl1.Visible = printLayout;
		} // SetPrintLayoutMode

		/// <summary>
		/// Empties the preview.
		/// </summary>
		public void ClearReport()
		{
			this.printPreviewControl1.Document = null;
		} // ClearReport

		/// <summary>
		/// Prints the report with the page settings (printer included) and the print controller,
		/// showing the wait form meanwhile.
		/// </summary>
		/// <returns>false when the print failed</returns>
		public bool PrintDirectly(PageSettings pageSettings, ReportWaitEndPrintForm waitForm, PrintController printController)
		{
			PrintDocument document = this._reportCreater.Document;
			document.DefaultPageSettings = pageSettings;
			document.PrinterSettings = pageSettings.PrinterSettings;
			// The preview leaves its own controller on the document: without one, print as standard.
			document.PrintController = (printController != null) ? printController : new StandardPrintController();
			if (waitForm != null)
			{
				waitForm.Show();
				waitForm.Refresh();
			} // if
			try
			{
				document.Print();
				return true;
			}
			catch (Exception ex)
			{
				Loggers.UILogger.Error("Report print failed: " + ex.Message);
				return false;
			}
			finally
			{
				if (waitForm != null)
				{
					waitForm.Hide();
				} // if
			} // try
		} // PrintDirectly

		/// <summary>
		/// Puts the report's pages, one under another, on the clipboard as one image.
		/// </summary>
		public void CopyToClipBoard()
		{
			PrintDocument document = this._reportCreater.Document;
			PrintController printController = document.PrintController;
			PreviewPrintController previewController = new PreviewPrintController();
			document.PrintController = previewController;
			try
			{
				document.Print();
			}
			finally
			{
				document.PrintController = printController;
			} // try

			PreviewPageInfo[] pages = previewController.GetPreviewPageInfo();
			int width = 0;
			int height = 0;
			foreach (PreviewPageInfo page in pages)
			{
				width = Math.Max(width, page.PhysicalSize.Width);
				height += page.PhysicalSize.Height;
			} // foreach
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.White);
				int y = 0;
				foreach (PreviewPageInfo page in pages)
				{
					graphics.DrawImage(page.Image, new Rectangle(0, y, page.PhysicalSize.Width, page.PhysicalSize.Height));
					y += page.PhysicalSize.Height;
				} // foreach
			} // using
			// As a bitmap, and as PNG for the programs that take images only so (Mono's X11 clipboard
			// hands on no bitmap).
			DataObject data = new DataObject();
			data.SetImage(bitmap);
			MemoryStream png = new MemoryStream();
			bitmap.Save(png, ImageFormat.Png);
			data.SetData("PNG", false, png);
			Clipboard.SetDataObject(data, true);
		} // CopyToClipBoard

		private void ApplyZoom()
		{
			this.printPreviewControl1.AutoZoom = (this._zoomModeTypeInt == 0);
			if (this._zoomModeTypeInt != 0)
			{
				this.printPreviewControl1.Zoom = this._zoomPercent / 100.0;
			} // if
		} // ApplyZoom

		private void reportCreater_ReportCreated(object sender, EventArgs e)
		{
			if (this.RenderingBegin != null)
			{
				this.RenderingBegin(this, EventArgs.Empty);
			} // if
			this.printPreviewControl1.Document = this._reportCreater.Document;
			this.printPreviewControl1.InvalidatePreview();
			if (this.RenderingComplete != null)
			{
				this.RenderingComplete(this, EventArgs.Empty);
			} // if
		} // reportCreater_ReportCreated

		private void InitializeComponent()
		{
			this.printPreviewControl1 = new PrintPreviewControl();
			this.SuspendLayout();
			// printPreviewControl1
			this.printPreviewControl1.Dock = DockStyle.Fill;
			this.printPreviewControl1.AutoZoom = true;
			// ReportPreviewControl
			this.Controls.Add(this.printPreviewControl1);
			this.ResumeLayout(false);
		} // InitializeComponent
	} // class ReportPreviewControl
} // namespace WingSALD_II.ReportFormUI
