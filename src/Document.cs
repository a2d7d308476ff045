using System;

namespace LANNOTRA
{
	public static class Document
	{
		/// <summary>
		/// The folders of remote and slot configuration files. Empty is the working folder;
		/// iniComment's SaveAs sets them to the folder the user chose.
		/// </summary>
		public static String remoteConfigPath = string.Empty;
		public static String autoConfigPath = string.Empty;
	}
}
