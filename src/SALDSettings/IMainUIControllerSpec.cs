using System.IO;

namespace WingSALD_II.SALDSettings
{
	/// <summary>
	/// 仕様設定（Define.txt）
	/// </summary>
	public interface IMainUIControllerSpec
	{
		/// <summary>Part 11 mode: 1 or more signs the report with the signed-in user.</summary>
		int OptModeSW_P11 { get; }

		/// <summary>The folder of the report templates.</summary>
		string ReportBaseFolderPath { get; }

		/// <summary>The report print settings file.</summary>
		string ReportSettingsFileCurrentPath { get; }
	} // interface IMainUIControllerSpec

	/// <summary>
	/// 仕様設定: read from the lines Key=Value of Define.txt.
	/// </summary>
	public class MainUIControllerSpec : IMainUIControllerSpec
	{
		public int OptModeSW_P11 { get; set; }
		public string ReportBaseFolderPath { get; set; }
		public string ReportSettingsFileCurrentPath { get; set; }

		/// <summary>
		/// Reads the spec file; relative paths are taken from the file's folder.
		/// </summary>
		public static MainUIControllerSpec Load(string path)
		{
			MainUIControllerSpec spec = new MainUIControllerSpec();
			foreach (string line in File.ReadAllLines(path))
			{
				ViewSettingsMgr.SetMember(spec, line);
			} // foreach
			string folder = Path.GetDirectoryName(path);
			spec.ReportBaseFolderPath = Path.Combine(folder, spec.ReportBaseFolderPath);
			spec.ReportSettingsFileCurrentPath = Path.Combine(folder, spec.ReportSettingsFileCurrentPath);
			return spec;
		} // Load
	} // class MainUIControllerSpec
} // namespace WingSALD_II.SALDSettings
