/*
 * Checks the game's rules in isolation. After a new game loads, each test sends the same messages
 * the game's scripts send, such as sendAtkToEnemy, updateHealth and nextEnemy, straight to the
 * objects. It then reads the result with Look, or with the text Said captures for one call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that play rests on, sent as the game's own scripts send them.</summary>
public class RuleTests : Play {

	[Fact]
	public void TheBarValuePicksAMissAHitOrAOneAndAHalfTimesHit() {
		Run("click NewGameButton", "wait 0.1");
		GameObject dale = GameObject.Find("Dale");
		// Attack sends a bar value straight to Dale and returns only what that one call logged.
		string Attack(float c) => Said(() => dale.SendMessage("sendAtkToEnemy", c));
		Assert.Contains("sound: miss", Attack(27));
		Assert.EndsWith("[bar 0]", Look("Number10"));
		Assert.Contains("sound: hit", Attack(27.5f));
		Assert.EndsWith("[bar 27]", Look("Number10"));
		Assert.Contains("sound: big hit", Attack(35.5f));
		Assert.EndsWith("[bar 67]", Look("Number10"));
		// Bar values from 27.5 to 43 hit, with a big-hit window from 35.5 to 39. Values of 27 and
		// below miss, and 43.5 produces no sound at all. The Number10 totals fit a big hit adding
		// one and a half times 27, rounded down to 40.
		foreach ((float c, string sound) in new[] { (35f, "hit"), (39f, "big hit"), (39.5f, "hit"), (43f, "hit") })
			Assert.Contains("sound: " + sound, Attack(c));
		Assert.Equal("", Attack(43.5f));
	}

	[Fact]
	public void UpgradesCostMoreEachLevelNeedTheMoneyAndStopAtTen() {
		Run("click NewGameButton", "wait 0.1");
		GameObject.Find("Camera").SendMessage("dead");
		Run("wait 1.6");
		Assert.Equal("MoneyMult: level 1 [0800]", Look("MoneyMult"));
		// The first MoneyMult level costs 800 and leaves 700, short of the 1200 the next level
		// asks, so the second click buys nothing.
		Run("click MoneyMult");
		Assert.Equal("MoneyMult: level 2 [1200]", Look("MoneyMult"));
		Assert.DoesNotContain("sound: buy", Run("click MoneyMult"));
		Assert.Equal("MoneyMult: level 2 [1200]", Look("MoneyMult"));
		Assert.Equal("MoneyCounter: [00700]", Look("MoneyCounter"));
		Script<brains>("brains").money = 20000;
		// With 20000, nine clicks take Health from level 1 to level 10 for 10800 in all, leaving
		// 9200. At level 10 the price reads 0000 and further clicks buy nothing.
		Run(Enumerable.Repeat("click Health", 9).ToArray());
		Assert.DoesNotContain("sound: buy", Run("click Health"));
		Assert.Equal("Health: level 10 [0000]", Look("Health"));
		Assert.Equal("MoneyCounter: [09200]", Look("MoneyCounter"));
	}

	[Fact]
	public void TheHealthBarMapsZeroToOneOntoEightyFramesAndACounterKeepsItsLastDigits() {
		Run("click NewGameButton", "wait 0.1");
		GameObject health = GameObject.Find("Health");
		health.SendMessage("updateHealth", 1f);
		Assert.Equal("Health: Health 0", Look("Health"));
		health.SendMessage("updateHealth", 0.5f);
		// The frame is (1 − health) × 80 as a whole number: 0.5 gives 40, and 0.01 gives 79.2,
		// shown as 79.
		Assert.Equal("Health: Health 40", Look("Health"));
		health.SendMessage("updateHealth", 0.01f);
		Assert.Equal("Health: Health 79", Look("Health"));
		GameObject.Find("RoundCounter").SendMessage("setMoney", 123);
		// The two-digit counter, given 123, shows only 23 after its next update.
		Run("wait 0.02");
		Assert.Equal("RoundCounter: [23]", Look("RoundCounter"));
	}

	[Fact]
	public void NextEnemyZoomsOutForTheLastTwoAndStaysOnTheLast() {
		Run("click NewGameButton", "wait 0.1");
		GameObject dale = GameObject.Find("Dale");
		for (int i = 0; i < 7; i++)
			dale.SendMessage("nextEnemy");
		// Seven advances reach Number2 with the camera still at z = −10. The eighth moves it to
		// −11, and two more stop on Rip.
		Assert.Equal("Number2", Script<DalesGuts>("Dale").currentEnemy.name);
		Assert.Equal(-10f, Camera.main.transform.position.z);
		dale.SendMessage("nextEnemy");
		Assert.Equal(-11f, Camera.main.transform.position.z);
		dale.SendMessage("nextEnemy");
		dale.SendMessage("nextEnemy");
		Assert.Equal("Rip", Script<DalesGuts>("Dale").currentEnemy.name);
	}

	[Fact]
	public void PowerAttacksLastMaxPwrTimeOfFightingThenTheBarSweepsAgain() {
		StartFight();
		GameObject.Find("Dale").SendMessage("power");
		// Five clicks are made while powered. After 21 more seconds the bar is still held at 38.
		// Three seconds later it sweeps again and the glow is gone.
		Run("click", "click", "click", "click", "click");
		Run("wait 21");
		Assert.Equal("HUD: HUD 38", Look("HUD"));
		Assert.NotNull(Look("powerUpBack"));
		Run("wait 3");
		Assert.NotEqual("HUD: HUD 38", Look("HUD"));
		Assert.Null(Look("powerUpBack"));
	}

	[Fact]
	public void TheDialogTurnsOnePageAClickOnceThePageIsWritten() {
		Run("click NewGameButton", "wait 0.1");
		GameObject.Find("TextBox").SendMessage("showBox");
		// A click half a second into the first page does not turn it, because the page is still
		// being written.
		Run("wait 0.5", "click", "wait 0.5");
		Assert.Equal("TextBox: text box [page1]", Look("TextBox"));
		Run("click", "click", "wait 1");
		Assert.Equal("TextBox: text box [page2]", Look("TextBox"));
		Run("click", "wait 1", "click", "wait 1");
		Assert.Equal("TextBox: text box [page4]", Look("TextBox"));
		// The click after page 4 closes the box and plays the boss power-up sound.
		Assert.Contains("sound: boss power-up", Run("click"));
		Assert.Null(Look("TextBox"));
	}
}
