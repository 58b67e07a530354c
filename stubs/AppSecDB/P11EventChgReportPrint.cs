// Stand-in for the audit database (not rebuilt): an event is written as one trace line.
using System.Diagnostics;

namespace WingSALD_II.AppSecDB
{
	/// <summary>
	/// Audit event: a report print setting was changed.
	/// </summary>
	public class P11EventChgReportPrint
	{
		private readonly string _user;
		private readonly string _item;
		private readonly bool _flag;

		public P11EventChgReportPrint(string user, string item, bool flag)
		{
			this._user = user;
			this._item = item;
			this._flag = flag;
		} // P11EventChgReportPrint()

		public void SetEventSecDB()
		{
			Trace.WriteLine(string.Format("ChgReportPrint user={0} item={1} flag={2}", this._user, this._item, this._flag));
		} // SetEventSecDB
	} // class P11EventChgReportPrint
} // namespace WingSALD_II.AppSecDB
