using UnityEngine;
using Xunit;

public class LaunchTests : Playing
{
	[Fact]
	public void FirstLaunchGoesThroughTheSponsorAndTheNextOnlyThroughTheSplash () {
		string shown = Run("wait 8");
		Assert.Contains("voice0", shown);
		Assert.Contains("Sponsor(Clone) plays SponsorAnimation", shown);
		Assert.Contains("bgm_title", shown);
		Assert.Equal(1, PlayerPrefs.GetInt("Sponser"));
		string title = Run("look");
		Assert.Contains("TitleLogo (0, 1.5) sprite title_en", title);
		Assert.Contains("Start (0, 0)", title);
		Assert.Contains("FeadScreeen (0, 0) sprite cover color 1 1 1 alpha 0", title);

		GameHost.Build();
		shown = Run("wait 8");
		Assert.Contains("voice0", shown);
		Assert.DoesNotContain("Sponsor", shown);
		Assert.Contains("bgm_title", shown);
	}
}
