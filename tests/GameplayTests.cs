/*
 * Drives the whole game through the Play harness, starting each test from the title page. Each
 * test sends clicks, hovers, keys and waits through Run and checks the text Look reports for a
 * named object, or the log text Run returns. Some tests also set a brains or DalesGuts field, or
 * send a message straight to an object, to jump to a state that play would take long to reach.
 * Save.SaveGame followed by Engine.Launch makes the title page read the save again.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Each part of the game, played as a player would from the title page.</summary>
public class GameplayTests : Play {

	[Fact]
	public void NewGameStartsARunAtRoundOneWith1500() {
		Assert.Contains("scene: Action", Run("click NewGameButton", "wait 0.1"));
		Assert.Equal("MoneyCounter: [01500]", Look("MoneyCounter"));
		Assert.Equal("RoundCounter: [01]", Look("RoundCounter"));
	}

	[Fact]
	public void ContinueIsInertWithoutASaveAndLoadsTheSaveIntoTheUpgradeMenu() {
		// With no save, hovering and clicking Continue leaves it dim and keeps the title scene,
		// level 0, loaded.
		Run("hover ContinueButton", "click ContinueButton");
		Assert.Equal("ContinueButton: continue dim", Look("ContinueButton"));
		Assert.Equal(0, Application.loadedLevel);
		Script<brains>("brains").money = 777;
		Save.SaveGame();
		// Relaunching makes the title page check for the save again, so Continue shows lit and
		// loads the stored 777.
		Engine.Launch(Scenes.all);
		Assert.Equal("ContinueButton: continue lit", Look("ContinueButton"));
		Assert.Contains("scene: UpgradeMenu", Run("click ContinueButton", "wait 0.1"));
		Assert.Equal("MoneyCounter: [00777]", Look("MoneyCounter"));
	}

	[Fact]
	public void DeleteSaveErasesTheSaveAndDimsContinueAndHoverLightsActiveButtons() {
		Save.SaveGame();
		Engine.Launch(Scenes.all);
		Run("hover DeleteSave");
		Assert.Equal("DeleteSave scale (1.10, 1.10, 0.00): delete save lit", Look("DeleteSave"));
		// Hovering another button returns DeleteSave to its plain frame and unscaled size.
		Run("hover NewGameButton");
		Assert.Equal("DeleteSave: delete save", Look("DeleteSave"));
		Assert.Equal("NewGameButton scale (1.10, 1.10, 0.00): new game lit", Look("NewGameButton"));
		Run("click DeleteSave");
		Assert.False(Save.SaveExists());
		Assert.Equal("DeleteSave: delete save dim", Look("DeleteSave"));
		Assert.Equal("ContinueButton: continue dim", Look("ContinueButton"));
	}

	[Fact]
	public void BetweenFightsTheBackgroundScrollsTheCameraPansDaleWalksAndTheBarStops() {
		// At 2.5 seconds Dale is still walking to the first enemy, so the HUD bar holds still for
		// the next half second. 2.1 seconds later he has arrived, and the bar moves again within
		// 0.1 seconds.
		Run("click NewGameButton", "wait 2.5");
		string bar = Look("HUD");
		Run("wait 0.5");
		Assert.Equal(bar, Look("HUD"));
		Assert.StartsWith("Dale: Dale walking", Look("Dale"));
		Assert.StartsWith("Space1 at (-", Look("Space1"));
		Assert.Equal("Camera at (2.60, 0.00, -10.00):", Look("Camera"));
		Run("wait 2.1");
		Assert.DoesNotContain("walking", Look("Dale"));
		bar = Look("HUD");
		Run("wait 0.1");
		Assert.NotEqual(bar, Look("HUD"));
	}

	[Fact]
	public void AClickAttacksWithTheBarsValueAtThatMoment() {
		StartFight();
		// These timings from the start of the fight land the bar in the miss, hit and big-hit
		// ranges. Number10's tag accumulates 0, then 27, then 27 + 40 = 67.
		Assert.Contains("sound: miss", Run("wait 0.5", "click"));
		Assert.EndsWith("[bar 0]", Look("Number10"));
		Assert.Contains("sound: hit", Run("wait 1", "click"));
		Assert.EndsWith("[bar 27]", Look("Number10"));
		Assert.Contains("sound: big hit", Run("wait 1.25", "click"));
		Assert.EndsWith("[bar 67]", Look("Number10"));
	}

	[Fact]
	public void HitsAndDeathsDropCoinsThatFlyToDaleAndAddMoney() {
		StartFight();
		Hits(3);
		Assert.NotNull(Look("Coin(Clone)"));
		Assert.Contains("sound: coin", Run("wait 2.5"));
		Assert.Null(Look("Coin(Clone)"));
		// Three hits raise the starting 1500 to 1560 once the coins have reached Dale.
		Assert.Equal("MoneyCounter: [01560]", Look("MoneyCounter"));
	}

	[Fact]
	public void AnEnemyStrikesBackOnceHitAndDalesDeathFadesToTheUpgradeMenu() {
		StartFight();
		// Two seconds without a hit leave Dale unharmed, so the strike back needs a hit first.
		// Waiting for HUD 0 starts that hit from a known bar position.
		Run("wait 2");
		Assert.Equal("Health: Health 0", Look("Health"));
		Until(() => Look("HUD") == "HUD: HUD 0");
		Hits(1);
		Run("wait 1");
		Assert.Equal("Health: Health 2", Look("Health"));
		Until(() => Look("CameraFade") != null);
		// Dale's bar has reached frame 79, the last one, by the time the fade appears, and level 2
		// loads after it.
		Assert.Equal("Health: Health 79", Look("Health"));
		Until(() => Application.loadedLevel == 2, 2);
	}

	[Fact]
	public void AfterAKillDaleWalksOnAndFightsTheNextEnemy() {
		StartFight();
		Hits(3);
		Run("wait 0.1");
		// Number10 is gone 0.1 seconds after its third hit. Three seconds of walking reach
		// Number9, whose first hit reads 27.
		Assert.Null(Look("Number10"));
		Run("wait 3");
		Hits(1);
		Assert.EndsWith("[bar 27]", Look("Number9"));
	}

	[Fact]
	public void AClickOnAPowerUpGivesPowerAttacks() {
		StartFight();
		// Moving spawnTime forward makes power-ups appear within the next second instead of after
		// a long fight.
		Script<DalesGuts>("Dale").spawnTime = 79.5f;
		Run("wait 1");
		int powerUps = Engine.Objects.Count(o => o.name == "PU1(Clone)");
		Assert.Contains("sound: power-up", Run("click PU1(Clone)"));
		Assert.Equal(powerUps - 1, Engine.Objects.Count(o => o.name == "PU1(Clone)"));
		Assert.Equal("HUD: HUD 38", Look("HUD"));
		Assert.StartsWith("powerUpBack: power glow", Look("powerUpBack"));
		Assert.Contains("sound: big hit", Run("click"));
		Assert.EndsWith("[bar 38]", Look("Number10"));
	}

	[Fact]
	public void TheFinaleRunsFromTheEndScrollThroughTheDialogTheBossTheFridgeAndTheSandwichToTheEnd() {
		StartFight();
		// Eight enemies fall to three hits each, with 3.1 seconds of walking between them. The
		// last enemy before the dialog takes four hits.
		for (int enemy = 0; enemy < 8; enemy++) {
			Hits(3);
			Run("wait 3.1");
		}
		Hits(4);
		Until(() => Look("TextBox") == "TextBox: text box [page1]", 10);
		Assert.Equal(-12f, Camera.main.transform.position.z);
		Assert.Contains("sound: lightning", All);
		Assert.Contains("sound: thunder", All);
		// Four clicks, each a second after the page starts being written, get through the dialog
		// before the boss fight's HUD returns.
		Run("wait 1", "click", "wait 1", "click", "wait 1", "click", "wait 1", "click");
		Until(() => Look("HUD") != null, 3);
		Assert.EndsWith("[bar 1]", Look("Rip"));
		Hits(6);
		Run("wait 3.1");
		Assert.NotNull(Look("Fridge(Clone)"));
		Hits(4);
		Assert.NotNull(Look("Sandwich(Clone)"));
		Until(() => Application.loadedLevel == 3, 15);
	}

	[Fact]
	public void TheEndShowsTheRoundsSendsTheStatsAndLeadsToTheMenuOrTheStart() {
		Run("click NewGameButton", "wait 0.1");
		// Sending fadeOut to the camera skips the fight and goes straight to the end scene.
		GameObject.Find("Camera").SendMessage("fadeOut");
		string end = Run("wait 1.4");
		Assert.Contains("external call: kongregate.stats.submit(RoundsToWin, 1)", end);
		Assert.Contains("external call: kongregate.stats.submit(GameWon, 1)", end);
		Assert.Equal("EndDayCounter: [01]", Look("EndDayCounter"));
		Assert.Contains("scene: UpgradeMenu", Run("click UpgradeMenuButton"));
		Run("click NewGameButton", "wait 0.1");
		GameObject.Find("Camera").SendMessage("fadeOut");
		Run("wait 1.4");
		// A second run started from the upgrade menu shows day 02, so the round count carries over
		// between runs.
		Assert.Equal("EndDayCounter: [02]", Look("EndDayCounter"));
		Assert.Contains("scene: StartPage", Run("click StartPageButton", "wait 0.1"));
		// Returning to the start page must leave exactly one brains object, not a second copy.
		Assert.Single(Engine.Objects, o => o.name == "brains");
	}

	[Fact]
	public void TheUpgradeMenuSavesOnEntrySpendsMoneyAndTheNextFightUsesTheUpgrade() {
		Run("click NewGameButton", "wait 0.1");
		GameObject.Find("Camera").SendMessage("dead");
		// Sending dead skips to the upgrade menu, which saves on entry.
		Assert.Contains("game saved", Run("wait 1.6"));
		Assert.True(Save.SaveExists());
		Assert.Equal("Attack: level 1 [0400]", Look("Attack"));
		Assert.Contains("sound: buy", Run("click Attack"));
		Assert.Equal("Attack: level 2 [0600]", Look("Attack"));
		// Attack level 2 costs 400, leaving 1100 of the 1500. The next fight's first hit then
		// reads 54, twice the base 27.
		Assert.Equal("MoneyCounter: [01100]", Look("MoneyCounter"));
		StartFight();
		Hits(1);
		Assert.EndsWith("[bar 54]", Look("Number10"));
	}

	[Fact]
	public void TheTitleShowsTheDemoTextWWritesAScreenshotAndEscapeQuits() {
		Assert.Contains("text: Click Here", Run("look"));
		// W writes Screenshot1.png to the working folder. Escape in the action scene logs quit and
		// sets Engine.quit.
		Run("key W");
		Assert.True(File.Exists("Screenshot1.png"));
		Run("click NewGameButton", "wait 0.1");
		Assert.Contains("quit", Run("key Escape"));
		Assert.True(Engine.quit);
	}
}
