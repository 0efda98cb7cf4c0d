using System.Globalization;
using Xunit;

public class TitleTests : Playing
{
	[Fact]
	public void TitleShowsItsMenuAfterTheLogoAndEachButtonDoesItsPart () {
		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		Run("wait 5");
		while (!Run("look").Contains("TitleLogo")) {
			Run("wait 0.05");
		}
		Assert.Contains("there is no button Start", Run("tap Start"));
		Run("wait 0.6");
		string help = Run("tap Help", "look");
		Assert.Contains("se2", help);
		Assert.Contains("TitleLogo (0, 1.5) sprite title_ja", help);
		Assert.Contains("HelpImage (0, 0) sprite help_ja", help);
		Assert.Contains("\"ヘルプの確認\"", help);
		Assert.Equal(1, ConstTable.trofiState[7]);
		string closed = Run("tap HelpWindow", "look");
		Assert.Contains("se3", closed);
		Assert.DoesNotContain("HelpImage", closed);

		Assert.Contains("Option plays OptionAnimation\naudio: se0", Run("tap OptionBtn"));
		Assert.Contains("Option plays CloseOptionBtn\naudio: se1", Run("tap OptionBtn"));
		Assert.Contains("AppC: the leaderboard opens", Run("tap Ranking"));
		Assert.Contains("GameFeat: the ad wall opens", Run("tap Games"));
		Assert.Contains("browser opens https://play.google.com/store/apps/developer", Run("tap melratia"));
		Assert.Contains("bgm_trophies", Run("tap Trofi", "wait 1.5"));
		Assert.Contains("bgm_title", Run("tap CloseBtn", "wait 1.5"));
		Assert.Contains("bgm_game", Run("tap Start", "wait 1"));
	}
}

public class SoundTests : Playing
{
	[Fact]
	public void SoundPlaysAtItsVolumesAndObeysTheMuteButtons () {
		string launch = Run("wait 8");
		Assert.Contains("audio: voice0 at volume 1", launch);
		Assert.Contains("audio: se4 at volume 0.5", launch);
		Assert.Contains("audio: bgm_title (loop) at volume 0.2", launch);

		Assert.Contains("audio: bgm_title muted", Run("tap BgmBtn", "wait 0.1"));
		Assert.Contains("BgmBtn (3.9, 1.2) sprite bgm_off", Run("look"));
		Run("tap SeBtn");
		Assert.Contains("SeBtn (5.1, 1.2) sprite se_off", Run("look"));
		string silent = Run("tap Help", "tap HelpWindow", "tap Trofi", "wait 1.5", "tap CloseBtn", "wait 1.5");
		Assert.DoesNotContain("audio:", silent);

		Assert.Contains("audio: bgm_title heard again", Run("tap BgmBtn", "wait 0.1"));
		Assert.Contains("audio: se2", Run("tap SeBtn", "tap Help"));
		Assert.Contains("BgmBtn (3.9, 1.2) sprite bgm_on", Run("look"));
	}
}
