// The start: the host's own setup boots the game to its main menu and plays the example run to its
// results; a second start with the same save folder reads what the first one saved.
using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void BootsToTheMainMenuPlaysARunToItsResultsAndASecondStartReadsTheSave()
	{
		string save = Scene.Boot();
		string[] lines = File.ReadAllLines(Path.Combine("host", "example.txt"));
		string log = Boot.Do(lines[0]);
		Assert.Contains("100%", log);
		Assert.Contains("menu=0 state=MainMenu", log);
		Assert.True(File.Exists(Path.Combine(save, "profiles.dat")));

		Boot.Do(lines[1]);
		float start = clGameRefs.pRunner.pObject.transform.position.x;
		Boot.Do(lines[2]);
		Assert.Contains("state=Game", Boot.Status());
		Assert.True(clGameRefs.pRunner.pObject.transform.position.x > start + 10f);

		// The tutorial taught, the run counts its distance, ends, and the results bank the run's coins.
		int distance = 0;
		for (int i = 3; i < lines.Length; i++) { Boot.Do(lines[i]); distance = System.Math.Max(distance, clGameData.pDistance.pCurrent); }
		Assert.True(distance > 0);
		Assert.Contains("menu=5", Boot.Status());
		int coins = clGameRefs.pPlayer.mGetCoins(), tokens = clGameRefs.pPlayer.mGetTokens();
		Assert.True(coins > 0);
		Assert.True(UnityEngine.Engine.Exceptions.Count == 0, string.Join("\n", UnityEngine.Engine.Exceptions.ConvertAll(e => e.ToString())));

		Scene.Boot(save);
		Boot.Do(lines[0]);
		Assert.Equal(coins, clGameRefs.pPlayer.mGetCoins());
		Assert.Equal(tokens, clGameRefs.pPlayer.mGetTokens());
		Assert.Contains("menu=0 state=MainMenu", Boot.Status());
	}
}
