using System;
using System.Collections.Generic;
using System.IO;
using LANNOTRA.Stubs;

namespace LANNOTRA
{
	/// <summary>
	/// The configuration kept off line: the comment and the command lists, their .ini files,
	/// and the write of the commands to a remote module.
	/// </summary>
	public static class OffLineIO
	{
		public static List<string> INIComment = new List<string>();
		/// <summary>
		/// While true, the comment dialog offers the default header; otherwise it reloads the
		/// comment of oldFile, the file the last remote save wrote.
		/// </summary>
		public static Boolean useDefaultINI = true;
		public static String oldFile = string.Empty;
		/// <summary>
		/// One command list a slot; list 0 also serves a remote module.
		/// </summary>
		public static List<string>[] AutoConfigCmd = NewCommandLists(8);

		private const String CommentSection = "[Comment]";
		private const String CommandSection = "[Config]";

		private static List<string>[] NewCommandLists(int count)
		{
			List<string>[] lists = new List<string>[count];
			for (int i = 0; i < count; i++)
			{
				lists[i] = new List<string>();
			}
			return lists;
		}

		/// <summary>
		/// The remote save: the comment and the commands of list 0 into path + file.
		/// </summary>
		public static void SaveSlotConfig(CIO io, String path, String file)
		{
			WriteConfig(path + file, AutoConfigCmd[0]);
			oldFile = file;
			useDefaultINI = false;
		}

		/// <summary>
		/// The slot save: the comment and the commands of the module's slot into
		/// Document.autoConfigPath + "S&lt;slot&gt;_&lt;ID&gt;.ini".
		/// </summary>
		public static void SaveSlotConfig(CIO io)
		{
			WriteConfig(Document.autoConfigPath + "S" + io.slotLocate.ToString() + "_" + io.module.ID + ".ini", AutoConfigCmd[io.slotLocate]);
		}

		private static void WriteConfig(String fileName, List<string> commands)
		{
			List<string> lines = new List<string>();
			lines.Add(CommentSection);
			lines.AddRange(INIComment);
			lines.Add(CommandSection);
			lines.AddRange(commands);
			File.WriteAllLines(fileName, lines);
		}

		/// <summary>
		/// The non-blank lines of the [Comment] section of path + file; empty when there is no
		/// such file.
		/// </summary>
		public static List<String> LoadRemoteComment(String path, String file)
		{
			List<String> comment = new List<String>();
			if (!File.Exists(path + file))
			{
				return comment;
			}
			Boolean inComment = false;
			foreach (String line in File.ReadAllLines(path + file))
			{
				if (line.StartsWith("["))
				{
					inComment = (line.Trim() == CommentSection);
				}
				else if (inComment && line.Trim().Length > 0)
				{
					comment.Add(line);
				}
			}
			return comment;
		}

		/// <summary>
		/// Sends the commands of list 0 to a remote module. Returns an index into iniComment's
		/// ConfigStatusStr: 0 when every command is OK, 3 when one is not, 256 for a protocol
		/// other than 0. Cnt gets the command count, ExecuteStatus[i] a CmdStatusStr code.
		/// </summary>
		public static short RemoteConfig(CIO io, byte protocol, ref short Cnt, ref short[] ExecuteStatus)
		{
			if (protocol != 0)
			{
				return 256;
			}
			List<string> commands = AutoConfigCmd[0];
			Cnt = (short)commands.Count;
			short status = 0;
			for (int i = 0; i < commands.Count; i++)
			{
				String reply = SerialModule.Send(commands[i]);
				if (reply == null)
				{
					ExecuteStatus[i] = 2;
				}
				else
				{
					ExecuteStatus[i] = (short)(reply.StartsWith("!") ? 0 : 1);
				}
				if (ExecuteStatus[i] != 0)
				{
					status = 3;
				}
			}
			return status;
		}
	}
}
