/*
 * A fixed dialog with four labelled text boxes for the left, middle and right header and for the
 * footer, each read and written through a string property. OK and Cancel close it with their
 * DialogResult, and Enter and Escape press them.
 */
using System.Drawing;
using System.Windows.Forms;
using WingSALD_II.SALDSettings;

namespace WingSALD_II.ReportFormUIController
{
	/// <summary>
	/// ヘッダー/フッター設定ダイアログ
	/// </summary>
	public class ReportSetHeaderFormUIController : Form
	{
		private TextBox headerLeftTbx;
		private TextBox headerMiddleTbx;
		private TextBox headerRightTbx;
		private TextBox footerTbx;
		private Button okBtn;
		private Button cancelBtn;

		/// <param name="spec">仕様設定: in Part 11 mode the left header is the signed-in user's name</param>
		public ReportSetHeaderFormUIController(IMainUIControllerSpec spec)
		{
			this.InitializeComponent();
			// This must follow InitializeComponent, which creates the box. An OptModeSW_P11 of 1
			// or more makes the left header read-only.
			this.headerLeftTbx.ReadOnly = (spec.OptModeSW_P11 >= 1);
		} // ReportSetHeaderFormUIController()

		public string HeaderLeftText
		{
			get { return this.headerLeftTbx.Text; }
			set { this.headerLeftTbx.Text = value; }
		}

		public string HeaderMiddleText
		{
			get { return this.headerMiddleTbx.Text; }
			set { this.headerMiddleTbx.Text = value; }
		}

		public string HeaderRightText
		{
			get { return this.headerRightTbx.Text; }
			set { this.headerRightTbx.Text = value; }
		}

		public string FooterText
		{
			get { return this.footerTbx.Text; }
			set { this.footerTbx.Text = value; }
		}

		/// <summary>
		/// One labelled text box a row.
		/// </summary>
		private TextBox AddTextRow(string label, int row)
		{
			// Rows are 32 px apart: for row 2 the label sits at y 78 and the box at y 74, so the
			// label's text lines up with the box's text.
			this.Controls.Add(new Label { Text = label, Location = new Point(10, 14 + row * 32), Size = new Size(110, 20) });
			TextBox textBox = new TextBox { Location = new Point(125, 10 + row * 32), Size = new Size(280, 24) };
			this.Controls.Add(textBox);
			return textBox;
		} // AddTextRow

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.headerLeftTbx = this.AddTextRow("Header left", 0);
			this.headerMiddleTbx = this.AddTextRow("Header middle", 1);
			this.headerRightTbx = this.AddTextRow("Header right", 2);
			this.footerTbx = this.AddTextRow("Footer", 3);
			// okBtn
			this.okBtn = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(230, 140), Size = new Size(85, 26) };
			// cancelBtn
			this.cancelBtn = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(320, 140), Size = new Size(85, 26) };
			// ReportSetHeaderFormUIController
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.cancelBtn);
			this.AcceptButton = this.okBtn;
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new Size(420, 180);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Header/Footer";
			this.ResumeLayout(false);
		} // InitializeComponent
	} // class ReportSetHeaderFormUIController
} // namespace WingSALD_II.ReportFormUIController
