/*
 * A small window with no control box, centred on screen, showing "Printing..." while PrintDirectly
 * prints; it is hidden afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WingSALD_II.UIComponent
{
	/// <summary>
	/// 印刷中の表示
	/// </summary>
	public class ReportWaitEndPrintForm : Form
	{
		private Label messageLabel;

		public ReportWaitEndPrintForm()
		{
			this.InitializeComponent();
		} // ReportWaitEndPrintForm()

		private void InitializeComponent()
		{
			this.messageLabel = new Label();
			this.SuspendLayout();
			// messageLabel
			this.messageLabel.Dock = DockStyle.Fill;
			this.messageLabel.Text = "Printing...";
			this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
			// ReportWaitEndPrintForm
			this.ClientSize = new Size(260, 80);
			this.Controls.Add(this.messageLabel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Report";
			this.ResumeLayout(false);
		} // InitializeComponent
	} // class ReportWaitEndPrintForm
} // namespace WingSALD_II.UIComponent
