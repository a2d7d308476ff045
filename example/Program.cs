// Plays the host utility: builds the module from the arguments, fills its command list and
// shows the iniComment panel, with one button for the write to a remote module.
using System;
using System.Drawing;
using System.Windows.Forms;
using LANNOTRA;

static class Program
{
	[STAThread]
	static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.WriteLine("usage: Example.exe <moduleID> <slot> [command ...]   (slot -1: a remote module)");
			return 1;
		}
		CIO io = new CIO();
		io.module.ID = args[0];
		io.slotLocate = int.Parse(args[1]);
		io.isRemote = io.slotLocate < 0;
		for (int i = 2; i < args.Length; i++)
		{
			OffLineIO.AutoConfigCmd[io.isRemote ? 0 : io.slotLocate].Add(args[i]);
		}

		iniComment panel = new iniComment(io);
		// The panel's comment box is 10 pixels high and lies under its label: give it room.
		panel.Controls["txtComment"].SetBounds(3, 260, 309, 60);
		panel.Size = new Size(315, 325);
		Button toRemote = new Button();
		toRemote.Text = "Write Configurations to Remote Module";
		toRemote.Location = new Point(1, 330);
		toRemote.Size = new Size(311, 30);
		toRemote.Click += delegate { panel.ToRemote(); };

		Form form = new Form();
		form.Text = "Module " + io.module.ID;
		form.ClientSize = new Size(315, 365);
		form.Controls.Add(panel);
		form.Controls.Add(toRemote);
		panel.ShowComment(true);
		Application.Run(form);
		return 0;
	}
}
