/*
 * Checks that each bad host line is reported in order and that later lines still run.
 */
using Xunit;

public class HostTests
{
	[Fact]
	public void UnknownCommandsAndObjectsSaySoAndTheHostGoesOn ()
	{
		string said = Play.Lines ("jump", "click Nobody Play", "click Menu Fly", "frames x", "click Menu Play", "frames 1");
		Assert.Contains ("unknown command jump\nno object Nobody\nno method Fly on Menu\ncannot do: frames x\nscene 25", said);
	}
}
