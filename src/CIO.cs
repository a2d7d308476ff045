using System;

namespace LANNOTRA
{
	/// <summary>
	/// The I/O module the panel configures: one on a remote serial line, or one in a slot.
	/// </summary>
	public class CIO
	{
		public Boolean isRemote;
		/// <summary>
		/// The module's slot, -1 when it is in no slot.
		/// </summary>
		public int slotLocate = -1;
		public CModule module = new CModule();
		/// <summary>
		/// The protocol code of a remote module; 0 is the ASCII command protocol.
		/// </summary>
		public int remoteProtocol;
	}

	public class CModule
	{
		/// <summary>
		/// The module's name, as it goes into the file names R0_&lt;ID&gt;.ini and S&lt;slot&gt;_&lt;ID&gt;.ini.
		/// </summary>
		public String ID = string.Empty;
	}
}
