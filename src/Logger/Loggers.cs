using System;

namespace WingSALD_II.Logger
{
	/// <summary>
	/// The loggers of the UI.
	/// </summary>
	public static class Loggers
	{
		public static readonly Log UILogger = new Log();
	} // class Loggers

	/// <summary>
	/// Writes one line with time and level on standard error.
	/// </summary>
	public class Log
	{
		public void Error(string message)
		{
			Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss} ERROR {1}", DateTime.Now, message);
		} // Error
	} // class Log
} // namespace WingSALD_II.Logger
