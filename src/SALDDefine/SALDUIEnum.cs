namespace WingSALD_II.SALDDefine
{
	public class SALDUIEnum
	{
		/// <summary>
		/// 表示中タブ
		/// </summary>
		public enum DisplayStyle
		{
			DefaultStyle = 0,
			MultiRepDispStyle,
			StatisticReportDispStyle,
			TimeLineReportDispStyle,
			TDReportDispStyle
		} // enum DisplayStyle
	} // class SALDUIEnum
} // namespace WingSALD_II.SALDDefine
