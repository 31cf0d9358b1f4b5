/*
 * Checks single game rules on a started level: the score sum and its jackpot tiers, how effects
 * run out and hand control to one another, the crow's throw, the star's shield, the heights at
 * which item placement puts each kind, and keeping the best total. Each test begins through
 * Phone's StartLevel or Play. It then sets game fields directly, or drops an item under the rabbit
 * with Catch, and moves time on with wait commands. The asserts read ControllerGame's static
 * gravity, steering and factor values, which the Phone constructor resets to 1, and whether each
 * effect icon is shown.
 */
using System.Linq;
using BelviMex;
using UnityEngine;
using Xunit;

public class GameRuleTests : Phone
{
	[Fact]
	public void ScoreCaleGivesTheBonusUnlessMissedAndTheJackpotByDistance()
	{
		StartLevel(2);
		ControllerGame game = Game;
		game.GameScore.score = 1000;
		(float distance, int jackpot)[] tiers = { (0.5f, 350), (1, 250), (1.5f, 150), (2, 110), (3, 90), (4, 70), (5, 50), (6, 30), (7, 10), (7.1f, 0) };
		// Each pair is a distance behind the rabbit and the jackpot expected there. With score
		// 1000 and bonus 200, the total is 1200 plus the jackpot: distance 0.5 gives 350 and a
		// total of 1550, and 7.1 gives no jackpot and 1200.
		foreach ((float distance, int jackpot) in tiers)
		{
			game.PlayerStatus.X = 0.1f;
			game.PlayerStatus.Z = -distance;
			game.ScoreCale();
			Assert.Equal((200, jackpot, 1200 + jackpot), (game.GameScore.bonus, game.GameScore.jackpot, game.GameScore.total));
		}
		// With the miss flag set, the bonus drops to 0 but the jackpot still comes from the
		// position. X 6.5 at Z 0 falls in the 10 tier, so the total is 1000 + 0 + 10 = 1010.
		game.PlayerStatus.X = 6.5f;
		game.PlayerStatus.Z = 0;
		game.SystemCtrl.flag_miss = true;
		game.ScoreCale();
		Assert.Equal((0, 10, 1010), (game.GameScore.bonus, game.GameScore.jackpot, game.GameScore.total));
	}

	[Fact]
	public void EffectsEndWhenTheirTimeRunsOut()
	{
		Play(1);
		Catch("Balloon");
		Catch("Cloak");
		Catch("Rabbit");
		Catch("CloudThunder");
		Do("wait 3");
		// Thunder ends first and hands steering back to the cloak.
		Assert.Equal((2f, false, true), (ControllerGame.BasicMove, Shown("ThunderEffect"), Shown("CloakEffect")));
		Do("wait 2");
		// Five seconds after the catches, gravity, steering and factor are all back to 1.
		Assert.Equal((1f, 1f, 1f), (ControllerGame.BasicGravity, ControllerGame.BasicMove, ControllerGame.BasicFactor));
		Assert.False(Shown("BalloonEffect") || Shown("CloakEffect") || Shown("RabbitEffect"));
		// A thunder cloud caught with no other effect running leaves steering at 1 once its 3.1
		// seconds are over.
		Catch("CloudThunder");
		Do("wait 3.1");
		Assert.Equal(1f, ControllerGame.BasicMove);
		// A cloak that ends under a thunder cloud leaves the thunder's slow steering.
		Catch("Cloak");
		Do("wait 3");
		Catch("CloudThunder");
		Do("wait 2");
		Assert.Equal((0.3f, false, true), (ControllerGame.BasicMove, Shown("CloakEffect"), Shown("ThunderEffect")));
	}

	[Fact]
	public void CrowThrowsTheRabbitAwayFromItAndKeepsTheBalloon()
	{
		Play(1);
		Catch("Balloon");
		// The crow sits 1 to the right of the rabbit, so the throw goes left and the rabbit ends
		// between x -10 and -9.8. The crow sets gravity to 0.8 and the miss flag.
		Catch("Crow", 1);
		Assert.Equal((0.8f, true), (ControllerGame.BasicGravity, Game.SystemCtrl.flag_miss));
		Do("wait 1.1");
		Assert.InRange(Player.position.x, -10, -9.8f);
		// Once the throw is over, the balloon's gravity of 0.5 is back and steering is 1.
		Assert.Equal((0.5f, 1f), (ControllerGame.BasicGravity, ControllerGame.BasicMove));
	}

	[Fact]
	public void StarShieldsACrow()
	{
		Play(1);
		Catch("Star");
		Assert.Contains("sound: shield", Catch("Crow", -1));
		Assert.False(Shown("StarEffect") || Game.PlayerStatus.flag || Game.SystemCtrl.flag_miss);
	}

	[Fact]
	public void ItemcreatePutsPowerUpsInDistinctSlotsAndEnemiesLow()
	{
		StartLevel(3);
		float[] Heights(string tag) => Items.Where(i => i.CompareTag(tag)).Select(i => i.transform.position.y).ToArray();
		foreach ((string tag, int offset) in new[] { ("ItemBalloon", 105), ("ItemCloak", 90), ("ItemStar", 75), ("ItemRabbit", 120) })
		{
			float[] heights = Heights(tag);
			// Four of each power-up, each in its own slot. Slot heights are 1500 + 60 × slot + the
			// kind's offset, so balloon slot 2 is 1500 + 120 + 105 = 1725.
			Assert.Equal(4, heights.Distinct().Count());
			Assert.All(heights, y => Assert.Contains(y, Enumerable.Range(0, 6).Select(slot => 1500f + slot * 60 + offset)));
		}
		// The rabbit's top slot, 5, is 1500 + 300 + 120 = 1920, and it must always be used.
		Assert.Contains(1920f, Heights("ItemRabbit"));
		// Crows sit from 1575 up to just under 1700, on multiples of 5.
		Assert.All(Heights("EnemyCrow"), y => Assert.True(y >= 1575 && y < 1700 && y % 5 == 0));
		Assert.All(Heights("ItemCarrotGold"), y => Assert.InRange(y, 1750, 1900));
	}

	[Fact]
	public void ScoresaveKeepsTheBestTotal()
	{
		StartLevel(1);
		// Level 1 keeps its best under "easy". A lower total of 300 must leave the saved 5000,
		// while 6000 replaces it.
		PlayerPrefs.SetInt("easy", 5000);
		Game.GameScore.total = 300;
		Game.Scoresave();
		Assert.Equal(5000, PlayerPrefs.GetInt("easy", 0));
		Game.GameScore.total = 6000;
		Game.Scoresave();
		Assert.Equal(6000, PlayerPrefs.GetInt("easy", 0));
	}
}
