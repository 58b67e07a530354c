using System.Collections.Generic;
using SALDReport.ReportData;

namespace WingSALD_II.SALDRepo
{
	/// <summary>
	/// レポート管理: the data of the reports, and their header and footer texts.
	/// </summary>
	/// <remarks>
	/// The manager is its own title data, so the texts set on it after the report data was
	/// copied still reach the report.
	/// </remarks>
	public class SALDReportMgr : ITitleData
	{
		private readonly List<SingleReport> _singleReports = new List<SingleReport>();

		public object ResultData { get; set; }

		public ITitleData TitleData
		{
			get { return this; }
		}

		public List<SingleReport> SingleReports
		{
			get { return this._singleReports; }
		}

		/// <summary>The title data of each single report.</summary>
		public List<object> TitleDataForSingleReports
		{
			get { return this._singleReports.ConvertAll<object>(report => this); }
		}

		public OverlapReport OverlapReport { get; set; }
		public StatisticsReport StatisticsReport { get; set; }
		public TimelineReport TimelineReport { get; set; }
		public ThreeDReport ThreeDReport { get; set; }
		public DiagReport DiagReport { get; set; }

		public string HeaderLeftText { get; set; }
		public string HeaderMiddleText { get; set; }
		public string HeaderRightText { get; set; }
		public string FooterText { get; set; }
	} // class SALDReportMgr

	/// <summary>シングルレポート</summary>
	public class SingleReport
	{
		public object SoftwareData { get; set; }
		public object SampleData { get; set; }
		public object CondsData { get; set; }
		public object CalcCondsData { get; set; }
		public object DisplayData { get; set; }
		public object AbstractData { get; set; }
		public object GraphData { get; set; }
		public object ParticleDistributionData { get; set; }
		public object LightPowerData { get; set; }
	} // class SingleReport

	/// <summary>オーバーラップレポート</summary>
	public class OverlapReport
	{
		public object SampleData { get; set; }
		public object AbstractData { get; set; }
		public object CalcCondData { get; set; }
		public object SoftwareData { get; set; }
		public object GraphData { get; set; }
		public object Legend { get; set; }
	} // class OverlapReport

	/// <summary>ヒストグラムレポート</summary>
	public class StatisticsReport
	{
		public object StatisticsData { get; set; }
		public object CalcCondData { get; set; }
		public object GraphData { get; set; }
		public object Software { get; set; }
	} // class StatisticsReport

	/// <summary>タイムラインレポート</summary>
	public class TimelineReport
	{
		public object Timeline { get; set; }
		public object CalcCond { get; set; }
		public object Software { get; set; }
		public object Display { get; set; }
		public object GraphData { get; set; }
		public object Legend { get; set; }
	} // class TimelineReport

	/// <summary>3Dレポート</summary>
	public class ThreeDReport
	{
		public object CalcCond { get; set; }
		public object Software { get; set; }
		public object GraphData { get; set; }
	} // class ThreeDReport

	/// <summary>ダイアグレポート</summary>
	public class DiagReport
	{
		public object SoftwareData { get; set; }
		public object DiagDisplayData { get; set; }
		public object GraphData { get; set; }
		public object DiagLightPowerData { get; set; }
	} // class DiagReport
} // namespace WingSALD_II.SALDRepo
