using System;

namespace LANNOTRA
{
	public static class Var
	{
		/// <summary>
		/// Shown after a successful write: configuring needs INIT* connected to GND, and the
		/// module takes its new settings only after that is undone and its power reset.
		/// </summary>
		public static String remoteConfigInfo = "Configuration written. Disconnect INIT* from GND and reset the module's power so that it takes its new settings.";
	}
}
