using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host's scene on its own saved data, in English unless it says otherwise,
// and plays it through the host's commands.
public abstract class Playing : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Playing () {
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Console.SetOut(output);
		GameHost.Build();
	}

	public void Dispose () {
		Console.SetOut(console);
	}

	// What the game printed since the last call, the commands' run included.
	protected string Run (params string[] commands) {
		foreach (string command in commands) {
			GameHost.Command(command);
		}
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected static GameMainCtrl Main {
		get { return (GameMainCtrl)UnityEngine.Object.FindObjectOfType(typeof(GameMainCtrl)); }
	}

	// From the launch to a game that has begun.
	protected void StartGame () {
		Run("wait 8", "tap Start", "wait 1.5");
	}

	protected static readonly string[] Keys = { "", "RightArrow", "LeftArrow", "UpArrow", "DownArrow" };
	protected static readonly int[] Reverse = { 0, 2, 1, 4, 3 };

	// Presses the arrow key of a direction (1 right, 2 left, 3 up, 4 down) and waits for the hero's step.
	protected void Step (int type) {
		CharacterMove hero = Main.mCharacter;
		int x = hero.PositionX, y = hero.PositionY;
		Run("key " + Keys[type]);
		for (int i = 0; i < 120 && hero.PositionX == x && hero.PositionY == y; i++) {
			Run("wait 0.02");
		}
	}

	// Steers the hero onto the waiting ally.
	protected void Recruit () {
		int score = GameMainCtrl.getCharacterCount;
		for (int steps = 0; GameMainCtrl.getCharacterCount == score; steps++) {
			Assert.True(steps < 300 && !ConstTable.GameOver, "the hero could not reach the ally");
			StepToward(Main.ListCharacter.PositionX, Main.ListCharacter.PositionY);
		}
	}

	// One step toward a cell, keeping off the walls and the party.
	protected void StepToward (int toX, int toY) {
		CharacterMove hero = Main.mCharacter;
		int best = 0, bestDistance = int.MaxValue;
		for (int type = 1; type <= 4; type++) {
			int x = hero.PositionX + (type == 1 ? 1 : type == 2 ? -1 : 0);
			int y = hero.PositionY + (type == 3 ? 1 : type == 4 ? -1 : 0);
			int distance = Math.Abs(toX - x) + Math.Abs(toY - y);
			if (hero.typed == Reverse[type] || distance >= bestDistance || Blocked(x, y)) {
				continue;
			}
			best = type;
			bestDistance = distance;
		}
		Assert.True(best > 0, "the hero is shut in");
		Step(best);
	}

	static bool Blocked (int x, int y) {
		if (x < ConstTable.MinMoveX || x > ConstTable.MaxMoveX || y < ConstTable.MinMoveY || y > ConstTable.MaxMoveY) {
			return true;
		}
		foreach (CharacterMove member in Main.teamCharacter ?? new CharacterMove[0]) {
			if (member.PositionX == x && member.PositionY == y) {
				return true;
			}
		}
		return false;
	}
}
