// Stand-in for the I/O module on its serial line, a device that is not here. It answers one
// ASCII command as a module would; a real serial driver goes in its place.
using System;

namespace LANNOTRA.Stubs
{
	public static class SerialModule
	{
		/// <summary>
		/// "!AA" for a command with one of the lead characters $ # % ~ @ and an address AA,
		/// "?AA" for any other command with an address, and null (no reply) for a command too
		/// short to carry one.
		/// </summary>
		public static String Send(String command)
		{
			if (command == null || command.Length < 3)
			{
				return null;
			}
			String address = command.Substring(1, 2);
			return ("$#%~@".IndexOf(command[0]) >= 0 ? "!" : "?") + address;
		}
	}
}
