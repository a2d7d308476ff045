using System.Collections.Generic;
using System.IO;
using LANNOTRA;
using Xunit;

public class RemoteConfigTests
{
	static string ToRemote(int protocol, params string[] commands)
	{
		CIO io = new CIO { isRemote = true, remoteProtocol = protocol };
		io.module.ID = "A";
		OffLineIO.AutoConfigCmd[0] = new List<string>(commands);
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		try
		{
			new iniComment(io).ToRemote();
		}
		finally
		{
			System.Console.SetOut(console);
		}
		return log.ToString();
	}

	[Fact]
	public void ARefusedCommandIsReportedAsConfigurationFailed()
	{
		// X01 gets the reply ?01, which is status 1, so RemoteConfig returns 3.
		Assert.Contains("Configure A Failed: Configuration failed", ToRemote(0, "%0101400600", "X01"));
	}

	[Fact]
	public void AnotherProtocolIsReportedAsNotSupported()
	{
		Assert.Contains("Configure A Failed: Protocol not supported", ToRemote(1, "%0101400600"));
	}

	[Fact]
	public void RemoteConfigSetsTheCountAndEachCommandsStatus()
	{
		CIO io = new CIO { isRemote = true };
		short cnt = 0;
		// RemoteConfig writes one status per command by index, so the caller sizes the array.
		short[] status = new short[256];
		OffLineIO.AutoConfigCmd[0] = new List<string> { "%0101400600", "$012" };
		Assert.Equal(0, OffLineIO.RemoteConfig(io, 0, ref cnt, ref status));
		Assert.Equal(2, cnt);
		Assert.Equal(new short[] { 0, 0 }, new[] { status[0], status[1] });

		OffLineIO.AutoConfigCmd[0] = new List<string> { "$012", "X01", "$" };
		Assert.Equal(3, OffLineIO.RemoteConfig(io, 0, ref cnt, ref status));
		Assert.Equal(3, cnt);
		// Traced: $012 replies !01 (0), X01 replies ?01 (1), and $ is too short to carry an
		// address, so it gets no reply (2).
		Assert.Equal(new short[] { 0, 1, 2 }, new[] { status[0], status[1], status[2] });
	}
}
