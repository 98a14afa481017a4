/*
 * Runs the program's entry point with no arguments and expects an exit code of 0 and console lines
 * for the coins and the third more-game. Console.Out is restored in finally, even when the call
 * throws.
 */
using System;
using System.IO;
using Xunit;

public class StartTests : EngineTest
{
	[Fact]
	public void StartOpensTheMainMenuAndLoadsTheMoreGamesFromTheServerStandIn()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Assert.Equal(0, typeof(Scenes).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("Coins: 500", output.ToString());
		Assert.Contains("More game 3: https://play.google.com/store/apps/details?id=com.example.moregames.three (screenshot 48x27)", output.ToString());
	}
}
