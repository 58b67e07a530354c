// Stand-in for the sign-in service (not rebuilt): the process's operating-system user is the signed-in user.
using System;

namespace WingSALD_II.AtstUser
{
	public interface IAtstUser
	{
		string UserFullName { get; }
	} // interface IAtstUser

	public class AtstUserMgr : IAtstUser
	{
		private static readonly AtstUserMgr _instance = new AtstUserMgr();

		public static AtstUserMgr Instance
		{
			get { return _instance; }
		}

		public string CurrentAtstUserName
		{
			get { return Environment.UserName; }
		}

		public IAtstUser CurrentAtstUser
		{
			get { return this; }
		}

		public string UserFullName
		{
			get { return Environment.UserName; }
		}
	} // class AtstUserMgr
} // namespace WingSALD_II.AtstUser
