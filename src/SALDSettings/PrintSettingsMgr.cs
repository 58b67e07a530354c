using System.Drawing.Printing;
using System.Windows.Forms;

namespace WingSALD_II.SALDSettings
{
	/// <summary>
	/// プリンタ設定
	/// </summary>
	public class PrintSettingsMgr
	{
		private readonly PageSettings _reportPageSettings = new PageSettings();

		/// <summary>The report's page settings, on the default printer at first.</summary>
		public PageSettings ReportPageSettings
		{
			get { return this._reportPageSettings; }
		}

		/// <summary>
		/// 印刷設定ダイアログを表示
		/// </summary>
		public DialogResult ShowPringDialog(IWin32Window owner)
		{
			using (PrintDialog dialog = new PrintDialog())
			{
				dialog.PrinterSettings = this._reportPageSettings.PrinterSettings;
				return dialog.ShowDialog(owner);
			} // using
		} // ShowPringDialog
	} // class PrintSettingsMgr
} // namespace WingSALD_II.SALDSettings
