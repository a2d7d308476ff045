/*
 * Tests the comment dialog and the .ini files behind it: the default header and the hand-off of
 * the typed lines into OffLineIO.INIComment, the next dialog reloading a remote save's comment,
 * and the slot save's file name and contents. Each test sets the shared static state it reads,
 * because OffLineIO and Document keep their values from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

// WinForms and OffLineIO's static lists are shared: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CommentFileTests
{
	static string NewFolder()
	{
		// A fresh temp folder ending in the separator, because the code under test joins folder
		// and file name by plain concatenation.
		string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(folder);
		return folder;
	}

	static InputBox ShowInputBox(out TextBox text)
	{
		InputBox box = new InputBox();
		box.Show();
		text = (TextBox)box.Controls["txtComment"];
		return box;
	}

	static void SaveAs(InputBox box)
	{
		((Button)box.Controls["btnSaveAs"]).PerformClick();
	}

	[Fact]
	public void DefaultHeaderThenSaveAsHandsOnTheTypedLines()
	{
		OffLineIO.useDefaultINI = true;
		TextBox text;
		InputBox box = ShowInputBox(out text);
		// With useDefaultINI set, the dialog is expected to open on today's short date and an
		// empty description.
		Assert.Equal(new[] { "Date Time=" + DateTime.Now.ToShortDateString(), "Description=" }, text.Lines);

		text.Text = "Date Time=1/2/2026\r\nDescription=rack 3";
		SaveAs(box);
		Assert.Equal(new[] { "Date Time=1/2/2026", "Description=rack 3" }, OffLineIO.INIComment);
	}

	[Fact]
	public void RemoteSaveIsReloadedByTheNextDialogAndAMissingFileLeavesItEmpty()
	{
		string folder = NewFolder();
		CIO io = new CIO { isRemote = true };
		io.module.ID = "A";
		OffLineIO.INIComment = new List<string> { "Date Time=1/2/2026", "Description=rack 3" };
		OffLineIO.AutoConfigCmd[0] = new List<string> { "$012" };
		Document.remoteConfigPath = folder;
		OffLineIO.SaveSlotConfig(io, folder, "R0_A.ini");

		// Saved again unchanged, the reloaded comment stays the same.
		TextBox text;
		SaveAs(ShowInputBox(out text));
		OffLineIO.SaveSlotConfig(io, folder, "R0_A.ini");
		ShowInputBox(out text);
		// Expected as each comment line followed by CRLF, the same two lines the first save wrote.
		Assert.Equal("Date Time=1/2/2026\r\nDescription=rack 3\r\n", text.Text);

		File.Delete(folder + "R0_A.ini");
		ShowInputBox(out text);
		// The deleted file reloads as empty, since LoadRemoteComment returns an empty list when
		// the file is missing.
		Assert.Equal("", text.Text);
	}

	[Fact]
	public void SlotSaveWritesThatSlotsCommandsIntoAutoConfigPath()
	{
		string folder = NewFolder();
		CIO io = new CIO { slotLocate = 3 };
		io.module.ID = "B";
		OffLineIO.INIComment = new List<string> { "Description=slot" };
		OffLineIO.AutoConfigCmd[0] = new List<string> { "$01M" };
		OffLineIO.AutoConfigCmd[3] = new List<string> { "%0301400600" };
		Document.autoConfigPath = folder;
		OffLineIO.SaveSlotConfig(io);

		string[] lines = File.ReadAllLines(folder + "S3_B.ini");
		Assert.Contains("%0301400600", lines);
		// Slot 3's own list goes into the file, and list 0, the remote list, must not.
		Assert.DoesNotContain("$01M", lines);
		Assert.Equal(new[] { "Description=slot" }, OffLineIO.LoadRemoteComment(folder, "S3_B.ini"));
	}
}
