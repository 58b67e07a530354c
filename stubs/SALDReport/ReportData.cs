// Stand-in for the report renderer's data classes (another program's; not rebuilt).
using System.Collections.Generic;

namespace SALDReport.ReportData
{
	/// <summary>
	/// Header and footer texts of a report.
	/// </summary>
	public interface ITitleData
	{
		string HeaderLeftText { get; }
		string HeaderMiddleText { get; }
		string HeaderRightText { get; }
		string FooterText { get; }
	} // interface ITitleData

	/// <summary>
	/// All data of a report: the single measurements, and the data of the other report groups.
	/// </summary>
	public class DataForReport : List<MeasResultData>
	{
		public object ResultData { get; set; }
		public ITitleData TitleData { get; set; }
		public OverlapResultData OverlapData { get; set; }
		public StatisticsResultData StatisticsData { get; set; }
		public TimelineResultData TimelineData { get; set; }
		public ThreeDResultData ThreeDData { get; set; }
		public DiagResultData DiagData { get; set; }
	} // class DataForReport

	public class MeasResultData
	{
		public ITitleData TitleData { get; set; }
		public object SoftwareData { get; set; }
		public object SampleData { get; set; }
		public object CondData { get; set; }
		public object CalcCondData { get; set; }
		public object DisplayData { get; set; }
		public object AbstractData { get; set; }
		public object GraphData { get; set; }
		public object ParticleDistributionData { get; set; }
		public object LightPowerData { get; set; }
	} // class MeasResultData

	public class OverlapResultData
	{
		public object SampleData { get; set; }
		public object AbstractData { get; set; }
		public object CalcCondData { get; set; }
		public object Software { get; set; }
		public object GraphData { get; set; }
		public object Legend { get; set; }
	} // class OverlapResultData

	public class StatisticsResultData
	{
		public object Statistics { get; set; }
		public object CalcCond { get; set; }
		public object GraphData { get; set; }
		public object Software { get; set; }
	} // class StatisticsResultData

	public class TimelineResultData
	{
		public object Timeline { get; set; }
		public object CalcCond { get; set; }
		public object Software { get; set; }
		public object Display { get; set; }
		public object GraphData { get; set; }
		public object Legend { get; set; }
	} // class TimelineResultData

	public class ThreeDResultData
	{
		public object CalcCond { get; set; }
		public object Software { get; set; }
		public object GraphData { get; set; }
	} // class ThreeDResultData

	public class DiagResultData
	{
		public object Software { get; set; }
		public object DiagDisplay { get; set; }
		public object GraphData { get; set; }
		public object DiagLightPowerData { get; set; }
	} // class DiagResultData
} // namespace SALDReport.ReportData
