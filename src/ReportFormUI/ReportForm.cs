/*
 * Lays out the report dialog: scrollable sheet rows above a fixed button panel on the left, and
 * the preview filling the rest. Button clicks, Load and FormClosing are only forwarded as public
 * events, so the subscribing controller does the work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WingSALD_II.ReportFormUI
{
	/// <summary>
	/// レポートダイアログの画面: the sheet rows and the buttons on the left, the preview on the right.
	/// </summary>
	public class ReportForm : Form
	{
		public event EventHandler formLoad;
		public event FormClosingEventHandler formClosing;
		public event EventHandler PrintBtnClick;
		public event EventHandler OKButtonClick;
		public event EventHandler EditHeaderFooterBtnClick;
		public event EventHandler UpdatePreviewBtn;
		public event EventHandler PrinterSettingsBtnClick;

		/// <summary>The sheet rows are docked into this panel.</summary>
		protected Panel SheetSettingPnl;
		protected ReportPreviewControl reportPreviewControl1;
		private Panel leftPnl;
		private Panel buttonPnl;
		private CheckBox headerCheckBox;
		private CheckBox footerCheckBox;
		private Button headerFooterBtn;
		private Button updatePreviewBtn;
		private Button printerSettingsBtn;
		private Button printBtn;
		private Button okBtn;

		public ReportForm()
		{
			this.InitializeComponent();
		} // ReportForm()

		public bool PrintHeaderCheked
		{
			get { return this.headerCheckBox.Checked; }
			set { this.headerCheckBox.Checked = value; }
		}

		public bool PrintFooterChecked
		{
			get { return this.footerCheckBox.Checked; }
			set { this.footerCheckBox.Checked = value; }
		}

		/// <summary>
		/// Order of adding matters: controls added later dock first. The left panel and bottom
		/// button panel therefore take their space before the Fill controls get the remainder.
		/// </summary>
		private void InitializeComponent()
		{
			this.reportPreviewControl1 = new ReportPreviewControl();
			this.leftPnl = new Panel();
			this.SheetSettingPnl = new Panel();
			this.buttonPnl = new Panel();
			this.headerCheckBox = new CheckBox();
			this.footerCheckBox = new CheckBox();
			this.headerFooterBtn = new Button();
			this.updatePreviewBtn = new Button();
			this.printerSettingsBtn = new Button();
			this.printBtn = new Button();
			this.okBtn = new Button();
			this.SuspendLayout();
			// reportPreviewControl1
			this.reportPreviewControl1.Dock = DockStyle.Fill;
			// SheetSettingPnl
			this.SheetSettingPnl.Dock = DockStyle.Fill;
			this.SheetSettingPnl.AutoScroll = true;
			// headerCheckBox
			this.headerCheckBox.Location = new Point(10, 5);
			this.headerCheckBox.Size = new Size(240, 24);
			this.headerCheckBox.Text = "Print header";
			// footerCheckBox
			this.footerCheckBox.Location = new Point(10, 30);
			this.footerCheckBox.Size = new Size(240, 24);
			this.footerCheckBox.Text = "Print footer";
			// headerFooterBtn
			this.headerFooterBtn.Location = new Point(10, 60);
			this.headerFooterBtn.Size = new Size(240, 26);
			this.headerFooterBtn.Text = "Header/Footer...";
			this.headerFooterBtn.Click += (sender, e) => this.EditHeaderFooterBtnClick?.Invoke(sender, e);
			// updatePreviewBtn
			this.updatePreviewBtn.Location = new Point(10, 92);
			this.updatePreviewBtn.Size = new Size(240, 26);
			this.updatePreviewBtn.Text = "Update preview";
			this.updatePreviewBtn.Click += (sender, e) => this.UpdatePreviewBtn?.Invoke(sender, e);
			// printerSettingsBtn
			this.printerSettingsBtn.Location = new Point(10, 124);
			this.printerSettingsBtn.Size = new Size(240, 26);
			this.printerSettingsBtn.Text = "Printer settings...";
			this.printerSettingsBtn.Click += (sender, e) => this.PrinterSettingsBtnClick?.Invoke(sender, e);
			// printBtn
			this.printBtn.Location = new Point(10, 156);
			this.printBtn.Size = new Size(117, 26);
			this.printBtn.Text = "Print";
			this.printBtn.Click += (sender, e) => this.PrintBtnClick?.Invoke(sender, e);
			// okBtn
			this.okBtn.Location = new Point(133, 156);
			this.okBtn.Size = new Size(117, 26);
			this.okBtn.Text = "OK";
			this.okBtn.DialogResult = DialogResult.OK;
			this.okBtn.Click += (sender, e) => this.OKButtonClick?.Invoke(sender, e);
			// buttonPnl
			this.buttonPnl.Dock = DockStyle.Bottom;
			this.buttonPnl.Height = 190;
			this.buttonPnl.Controls.AddRange(new Control[] { this.headerCheckBox, this.footerCheckBox, this.headerFooterBtn,
				this.updatePreviewBtn, this.printerSettingsBtn, this.printBtn, this.okBtn });
			// leftPnl
			this.leftPnl.Dock = DockStyle.Left;
			this.leftPnl.Width = 260;
			this.leftPnl.Controls.Add(this.SheetSettingPnl);
			this.leftPnl.Controls.Add(this.buttonPnl);
			// ReportForm
			this.ClientSize = new Size(900, 640);
			this.Controls.Add(this.reportPreviewControl1);
			this.Controls.Add(this.leftPnl);
			this.Text = "Report";
			this.Load += (sender, e) => this.formLoad?.Invoke(sender, e);
			this.FormClosing += (sender, e) => this.formClosing?.Invoke(sender, e);
			this.ResumeLayout(false);
		} // InitializeComponent
	} // class ReportForm
} // namespace WingSALD_II.ReportFormUI
