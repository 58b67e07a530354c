using System;
using System.IO;
using WingSALD_II.SALDSettings;

namespace WingSALD_II.SALDRepo
{
	/// <summary>
	/// 作業データ管理: holds the spec loaded from Define.txt beside the program.
	/// </summary>
	public class WorkingDataMgr
	{
		private static readonly WorkingDataMgr _instance = new WorkingDataMgr();

		public readonly SpecsData Specs = new SpecsData();

		private WorkingDataMgr()
		{
			this.Specs.spec = MainUIControllerSpec.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Define.txt"));
		} // WorkingDataMgr()

		public static WorkingDataMgr Instance
		{
			get { return _instance; }
		}
	} // class WorkingDataMgr

	/// <summary>
	/// 仕様設定
	/// </summary>
	public class SpecsData
	{
		public IMainUIControllerSpec spec;
	} // class SpecsData
} // namespace WingSALD_II.SALDRepo
