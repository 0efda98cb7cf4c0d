using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Playing
{
	[Fact]
	public void RecruitingAlliesCountsTheScoreAndAddsThemToTheParty () {
		StartGame();
		Assert.Equal(1, PlayerPrefs.GetInt("PlayNum"));
		Assert.Equal(1, ConstTable.trofiState[8]);
		Recruit();
		CharacterMove first = Main.teamCharacter[0];
		Recruit();
		int score = GameMainCtrl.getCharacterCount;
		Assert.Contains("ScoreText (-4.5, 2.6) \"" + score + "\"", Run("look"));
		Assert.Same(first, Main.teamCharacter[0]);
		Assert.Equal(score, Main.teamCharacter.Length);
		Assert.NotSame(Main.teamCharacter[score - 1], Main.ListCharacter);
		Assert.StartsWith("0,0,0,0,0,0,0,0,1,", PlayerPrefs.GetString("TrofiData", ""));
		Assert.Contains(1, ConstTable.trofiState[9..]);
	}

	[Fact]
	public void LeavingTheFieldEndsTheGameAndATapOpensTheResult () {
		StartGame();
		string end = Run("key RightArrow", "wait 5", "look");
		Assert.Contains("audio: bgm_game stops\naudio: se7", end);
		Assert.Contains("\"GAME OVER\"", end);
		Assert.Equal(ConstTable.MaxMoveX, Main.mCharacter.PositionX);
		Assert.Equal(5, Main.mCharacter.mAnimatinonCtrl.animationType);
		Assert.Contains("bgm_gameover", Run("tap GameOver", "wait 1.5"));
		Assert.Contains("Retry", Run("look"));
	}

	[Fact]
	public void PauseStopsThePlayAndTitleBtnLeaves () {
		StartGame();
		CharacterMove hero = Main.mCharacter;
		Step(3);
		Assert.Contains("se8", Run("tap PauseButton"));
		Assert.Contains("\"PAUSE...\"", Run("wait 2.3", "look"));
		int y = hero.PositionY;
		Assert.DoesNotContain("se5", Run("key RightArrow", "wait 1"));
		Assert.Equal(y, hero.PositionY);
		Assert.Contains("se9", Run("tap PauseButton", "wait 1"));
		Assert.NotEqual(y, hero.PositionY);

		Run("background");
		Assert.True(ConstTable.PauseFlg);
		Assert.Contains("bgm_title", Run("tap TitleBtn", "wait 1.5"));
	}
}

public class PlayRuleTests : Playing
{
	[Fact]
	public void TheHeroNeverTurnsStraightBackAndAControllerSwitchesOffItsAxis () {
		StartGame();
		Step(1);
		Step(2);
		Assert.Equal(1, Main.mCharacter.typed);
		Assert.Contains("there is no button ControllerLeft", Run("tap ControllerRight", "tap ControllerLeft"));
		Run("tap ControllerUp");
		Assert.Equal(3, Main.mCharacter.type);
		Assert.Contains("there is no button ControllerDown", Run("tap ControllerDown"));
	}

	[Fact]
	public void FollowersWalkTheHerosTrailInOrderAndTheHeroDiesOnThem () {
		// An ally that appears where the hero stands walks in the same cell as the one before it;
		// such a party is formed anew.
		do {
			GameHost.Build();
			StartGame();
			while (GameMainCtrl.teamCount < 4) {
				Recruit();
			}
		} while (Main.teamCharacter.Take(4).GroupBy(member => member.PositionX * 100 + member.PositionY).Count() < 4);
		CharacterMove hero = Main.mCharacter;
		var trail = new List<int[]>();
		for (int i = 0; i < 4; i++) {
			trail.Insert(0, new[] { hero.PositionX, hero.PositionY });
			StepToward(Main.ListCharacter.PositionX, Main.ListCharacter.PositionY);
		}
		for (int i = 0; i < 4; i++) {
			Assert.Equal(trail[i], new[] { Main.teamCharacter[i].PositionX, Main.teamCharacter[i].PositionY });
		}
		Assert.False(ConstTable.GameOver);
		int[] turn = { 0, 3, 4, 2, 1 };
		for (int i = 0; i < 3 && !ConstTable.GameOver; i++) {
			Step(turn[hero.typed]);
		}
		Run("wait 0.1");
		Assert.True(ConstTable.GameOver);
		Assert.Contains(Main.teamCharacter, member => member.PositionX == hero.PositionX && member.PositionY == hero.PositionY);
	}
}
