using System.Diagnostics;
using System.Reflection;

namespace TravelAddin
{
	/// <summary>
	/// Writes the add-in's trace through System.Diagnostics.Trace.
	/// </summary>
	internal static class Log
	{
		/// <summary>
		/// Writes the name of the calling method.
		/// </summary>
		public static void CI()
		{
			MethodBase method = new StackFrame(1).GetMethod();
			Trace.WriteLine(method.DeclaringType.Name + "." + method.Name, "TravelAddin");
		}

		public static void Debug(string message)
		{
			Trace.WriteLine(message, "TravelAddin");
		}
	}
}
