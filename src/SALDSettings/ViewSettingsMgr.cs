using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace WingSALD_II.SALDSettings
{
	/// <summary>
	/// 印刷設定ファイルの読み書き: lines Key=Value.
	/// </summary>
	public class ViewSettingsMgr
	{
		private static readonly ViewSettingsMgr _instance = new ViewSettingsMgr();

		public static ViewSettingsMgr Instance
		{
			get { return _instance; }
		}

		public void SaveRepCndFile(string path, ReportPrintSettings settings)
		{
			List<string> lines = new List<string>();
			foreach (PropertyInfo property in typeof(ReportPrintSettings).GetProperties())
			{
				lines.Add(property.Name + "=" + property.GetValue(settings, null));
			} // foreach
			File.WriteAllLines(path, lines);
		} // SaveRepCndFile

		/// <summary>
		/// Reads the settings file; the defaults stand where there is no file.
		/// </summary>
		public ReportPrintSettings LoadRepCndFile(string path)
		{
			ReportPrintSettings settings = new ReportPrintSettings();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					SetMember(settings, line);
				} // foreach
			} // if
			return settings;
		} // LoadRepCndFile

		/// <summary>
		/// Sets the property named by a line Key=Value; other lines are passed over.
		/// </summary>
		public static void SetMember(object target, string line)
		{
			int i = line.IndexOf('=');
			PropertyInfo property = (i > 0) ? target.GetType().GetProperty(line.Substring(0, i).Trim()) : null;
			if (property != null)
			{
				property.SetValue(target, Convert.ChangeType(line.Substring(i + 1), property.PropertyType), null);
			} // if
		} // SetMember
	} // class ViewSettingsMgr
} // namespace WingSALD_II.SALDSettings
