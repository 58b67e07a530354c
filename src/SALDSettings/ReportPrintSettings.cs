using System.Collections.Generic;
using System.Reflection;
using WingSALD_II.SALDRepo;

namespace WingSALD_II.SALDSettings
{
	/// <summary>
	/// レポートの印刷設定値
	/// </summary>
	public class ReportPrintSettings
	{
		// Print flags: 1 is on
		public int SingleRepPrint { get; set; }
		public int MultiRepPrint { get; set; }
		public int StatisticsRepPrint { get; set; }
		public int TimelineRepPrint { get; set; }
		public int TDRepPrint { get; set; }
		public int HeaderPrint { get; set; }
		public int FooterPrint { get; set; }

		// Selected template names
		public string SingleRepTmpl { get; set; } = string.Empty;
		public string MultiRepTmpl { get; set; } = string.Empty;
		public string StatisticsRepTmpl { get; set; } = string.Empty;
		public string TimelineRepTmpl { get; set; } = string.Empty;
		public string TDRepTmpl { get; set; } = string.Empty;

		// Header and footer texts
		public string HeaderLeftString { get; set; } = string.Empty;
		public string HeaderMiddleString { get; set; } = string.Empty;
		public string HeaderRightString { get; set; } = string.Empty;
		public string FooterString { get; set; } = string.Empty;

		public ReportPrintSettings Clone()
		{
			return (ReportPrintSettings)this.MemberwiseClone();
		} // Clone

		/// <summary>
		/// 変更項目の確認: names each item that differs from initial.
		/// </summary>
		/// <returns>true when an item differs</returns>
		public bool CheckModify(ReportPrintSettings initial, ref List<string> modList)
		{
			if (modList == null)
			{
				modList = new List<string>();
			} // if
			bool modified = false;
			foreach (PropertyInfo property in typeof(ReportPrintSettings).GetProperties())
			{
				if (!object.Equals(property.GetValue(this, null), property.GetValue(initial, null)))
				{
					modList.Add(property.Name);
					modified = true;
				} // if
			} // foreach
			return modified;
		} // CheckModify

		public IMainUIControllerSpec GetSettingsSpec()
		{
			return WorkingDataMgr.Instance.Specs.spec;
		} // GetSettingsSpec
	} // class ReportPrintSettings
} // namespace WingSALD_II.SALDSettings
