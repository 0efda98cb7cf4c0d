using UnityEngine;
using Xunit;

public class ResultTests : Playing
{
	// Sends the hero up or down into the wall, and taps to the result screen.
	string EndGame () {
		Run(Main.mCharacter.typed == 4 ? "key DownArrow" : "key UpArrow", "wait 3");
		Assert.True(ConstTable.GameOver);
		return Run("tap GameOver", "wait 1.5", "look");
	}

	[Fact]
	public void ResultShowsTheScoresAndEachButtonDoesItsPart () {
		StartGame();
		Recruit();
		string result = EndGame();
		int score = GameMainCtrl.getCharacterCount;
		Assert.Contains("AppC: score " + score + " sent to leaderboard 1126", result);
		Assert.Contains("ScoreText (0, 1) \"" + score + "\"", result);
		Assert.Contains("BestScoreText (0, 0.3) \"" + score + "\" color 1 1 0 alpha 1", result);
		Assert.Contains("NewRecord", result);
		Assert.NotEqual(result, Run("look"));
		Assert.Equal(score, PlayerPrefs.GetInt("BestScore"));

		string post = Run("tap Twitter", "wait 0.1");
		Assert.Contains("screenshot saved as image.png", post);
		Assert.Contains("TWITTER post: " + score + " scores were recorded by the", post);
		Assert.Contains("https://play.google.com/store/apps/details?id=", post);
		Assert.Contains(" image " + Application.persistentDataPath + "/image.png", post);
		Assert.Equal(1, ConstTable.trofiState[2]);
		Assert.Contains("AppC: the ad list opens", Run("tap Games"));
		Assert.Contains("AppC: the leaderboard opens", Run("tap Ranking"));
		Assert.Contains("browser opens https://play.google.com/store/apps/developer", Run("tap Melratia"));
		Assert.Contains("bgm_title", Run("tap Title", "wait 1.5"));
	}

	[Fact]
	public void OnlyANewBestIsSavedShownAndSent () {
		PlayerPrefs.SetInt("BestScore", 1);
		StartGame();
		Recruit();
		Recruit();
		Assert.Contains("NewRecord", EndGame());
		Assert.Equal(GameMainCtrl.getCharacterCount, PlayerPrefs.GetInt("BestScore"));

		Assert.Contains("bgm_game", Run("tap Retry", "wait 1.5"));
		string result = EndGame();
		Assert.DoesNotContain("NewRecord", result);
		Assert.DoesNotContain("sent to leaderboard", result);
		Assert.Contains("ScoreText (0, 1) \"" + GameMainCtrl.getCharacterCount + "\"", result);
		Assert.Contains("BestScoreText (0, 0.3) \"" + PlayerPrefs.GetInt("BestScore") + "\"", result);
	}
}
