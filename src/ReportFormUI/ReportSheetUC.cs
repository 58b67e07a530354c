using System.Drawing;
using System.Windows.Forms;

namespace WingSALD_II.ReportFormUI
{
	/// <summary>
	/// シート行: a check box for the sheet and a combo box of its templates.
	/// </summary>
	public class ReportSheetUC : UserControl
	{
		protected CheckBox shCheckBox1;
		protected ComboBox templateCbx;

		public ReportSheetUC()
		{
			this.InitializeComponent();
		} // ReportSheetUC()

		private void InitializeComponent()
		{
			this.shCheckBox1 = new CheckBox();
			this.templateCbx = new ComboBox();
			this.SuspendLayout();
			// shCheckBox1
			this.shCheckBox1.Location = new Point(5, 4);
			this.shCheckBox1.Size = new Size(230, 24);
			// templateCbx
			this.templateCbx.DropDownStyle = ComboBoxStyle.DropDownList;
			this.templateCbx.Location = new Point(22, 30);
			this.templateCbx.Size = new Size(213, 24);
			// ReportSheetUC
			this.Controls.Add(this.shCheckBox1);
			this.Controls.Add(this.templateCbx);
			this.Size = new Size(240, 60);
			this.ResumeLayout(false);
		} // InitializeComponent
	} // class ReportSheetUC
} // namespace WingSALD_II.ReportFormUI
