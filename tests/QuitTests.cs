using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class QuitTests : Playing
{
	[Fact]
	public void EscapeFadesTheCoverInAndQuitsOnce () {
		Run("wait 8");
		Assert.Contains("FeadScreeen (0, 0) sprite cover color 1 1 1 alpha 1", Run("key Escape", "wait 0.6", "look"));
		Assert.False(Engine.QuitCalled);
		string quit = Run("key Escape", "wait 0.5");
		Assert.True(Engine.QuitCalled);
		Assert.Single(Regex.Matches(quit, "the application quits"));
	}
}

public class GoogleServiceTests : Playing
{
	[Fact]
	public void PlayGamesSignsInAtStartThenSendsScoresAndShowsBoards () {
		Assert.Contains("Play Games: signed in as the local player", Run());
		GoogleServiceCtrl google = GoogleServiceCtrl.Instance;
		google.ScoreSend(12, "board");
		Assert.Contains("Play Games: score 12 sent to leaderboard board", Run());
		google.OpenRanking();
		Assert.Contains("Play Games: shows all leaderboards", Run());
		google.OpenRanking("board");
		Assert.Contains("Play Games: shows leaderboard board", Run());
		google.LogOut();
		Assert.Contains("Play Games: signed out", Run());
		google.ScoreSend(12, "board");
		Assert.Contains("Play Games: signed in as the local player", Run());
	}
}
