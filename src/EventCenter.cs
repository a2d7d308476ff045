using System;

namespace LANNOTRA
{
	/// <summary>
	/// The utility's event log, written to the console.
	/// </summary>
	public static class EventCenter
	{
		/// <param name="type">0 information, 1 error.</param>
		public static void ConfigEvent(int type, String title, String message)
		{
			Console.WriteLine((type == 1 ? "Error" : "Information") + ": " + title + ": " + message);
		}
	}
}
