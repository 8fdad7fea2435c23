/*
 * Checks the battle, result window, shop, leaderboard, tutorial hand and text tool with xUnit,
 * asserting state directly or through captured console output, where the stubs print sounds, text
 * commits and errors. Parallel runs are off because the engine's object list, Time and GameManager
 * are static and shared by every test. The constructor resets stage and shield for the same
 * reason. Each time-based expectation follows from the chosen frame count and frame length.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test builds the battle as the example's scene does and runs its frames
public class GameTests {
	/// <summary>
	/// GameManager.instance() is one shared object, so a value one test sets carries into the next
	/// unless reset.
	/// </summary>
	GameManager game = GameManager.instance();

	/// <summary>
	/// Main sets stage 2 and a shield test turns the shield on; both go back here so damage figures
	/// hold in any test order.
	/// </summary>
	public GameTests () {
		game.currentStage = 1;
		game.isHomeShield = false;
	}

	/// <summary>
	/// Captures standard output and error in one writer, since the stubs print sounds, commits and
	/// Debug.LogError lines; finally restores the console even if the action throws.
	/// </summary>
	static string Output (Action action) {
		TextWriter output = Console.Out, error = Console.Error;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		Console.SetError(written);
		try {
			action();
		} finally {
			Console.SetOut(output);
			Console.SetError(error);
		}
		return written.ToString();
	}

	static void Frames (int count, float deltaTime) {
		for (int i = 0; i < count; i++) {
			Engine.RunFrame(deltaTime);
		}
	}

	[Fact]
	public void BattleResetsAndCountsSecondsUntilFinished () {
		game.killEnemy = 4;
		Battle battle = new Battle();
		Frames(25, 0.1f);
		Assert.Equal(0, game.killEnemy);
		Assert.Equal(2, game.gameTime);
		battle.controller._bIsFinish = true;
		Frames(20, 0.1f);
		Assert.Equal(2, game.gameTime);
	}

	[Fact]
	public void HomesFireAtTheNearestUnitInReachEachSecond () {
		new Battle();
		// After 0.6 s no bullet exists yet; after 1.2 s each home has fired once.
		Frames(1, 0.6f);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<HomeBullet>());
		Frames(1, 0.6f);
		Vector2[] impulses = UnityEngine.Object.FindObjectsOfType<HomeBullet>().Select(bullet => bullet.gameObject.GetComponent<Rigidbody2D>().velocity).OrderBy(impulse => -impulse.x).ToArray();
		// from the attack points 1 above the homes, toward units 3 away, by twice the distance
		Assert.Equal(2, impulses.Length);
		// The direction (3, -1)/√10 scaled by 6 gives x 18/√10 ≈ 5.69 and y -6/√10 ≈ -1.90.
		Assert.Equal(18 / Math.Sqrt(10), impulses[0].x, 3);
		Assert.Equal(-18 / Math.Sqrt(10), impulses[1].x, 3);
		Assert.All(impulses, impulse => Assert.Equal(-6 / Math.Sqrt(10), impulse.y, 3));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void HomesHoldFireOutOfReachAndAfterTheBattle (bool finished) {
		Battle battle = new Battle();
		if (finished) {
			battle.controller._bIsFinish = true;
		} else {
			// Each unit is now 5.1 along x from the opposing home and must draw no fire; in the
			// other case the finish flag alone must stop firing over 3 s.
			battle.enemy.transform.position = new Vector3(5.1f, 0, 0);
			battle.player.transform.position = new Vector3(4.9f, 0, 0);
		}
		Frames(30, 0.1f);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<HomeBullet>());
	}

	[Fact]
	public void BulletHitsEachUnitKindByItsDefence () {
		Battle battle = new Battle();
		RedEnemyController red = Battle.Unit<RedEnemyController>("Enemy", 20);
		AIEnemy aiEnemy = Battle.Unit<AIEnemy>("Enemy", 20);
		BlueEnemyController blue = Battle.Unit<BlueEnemyController>("Enemy", 20);
		PlayerController player = Battle.Unit<PlayerController>("Player", 20);
		AIPlayer aiPlayer = Battle.Unit<AIPlayer>("Player", 20);
		UnitController[] units = { red, aiEnemy, blue, player, aiPlayer };
		C_UnitData[] data = { red.DetailEnemy, aiEnemy.DataEnemy, blue.DetailEnemy, player.DetailPlayer, aiPlayer.DataPlayer };
		for (int i = 0; i < units.Length; i++) {
			data[i].mDefen = 100;
			data[i].mHp = 100;
			GameObject bullet = (GameObject)UnityEngine.Object.Instantiate(battle.playerHome.HomeBullet, new Vector3(), Quaternion.identity);
			Assert.Contains("Sound: hit4", Output(() => bullet.SendMessage("OnTriggerEnter2D", units[i].gameObject.GetComponent<Collider2D>())));
			// 100 / (100 + 100) * stage 1 * 10, give or take a tenth
			Assert.InRange(data[i].mHp, 94.5f, 95.5f);
			Assert.True(bullet == null);
		}
	}

	[Fact]
	public void UnitAtZeroHpLeavesItsSideAndAnEnemysDeathCounts () {
		Battle battle = new Battle();
		// One frame lets GameController.Start reset killEnemy, so the count checked below starts
		// at 0.
		Frames(1, 0.1f);
		battle.enemy.DetailEnemy.mHp = 1;
		battle.player.DetailPlayer.mHp = 1;
		battle.enemy.EnemyHit(0, false, 1);
		battle.player.PlayerHit(1);
		// Destroyed objects equal null yet stay references, so the .gameObject calls below still
		// reach them.
		Assert.True(battle.enemy == null && battle.player == null);
		Assert.DoesNotContain(battle.enemy.gameObject, battle.controller.Enemys);
		Assert.DoesNotContain(battle.player.gameObject, battle.controller.Players);
		Assert.Equal(1, game.killEnemy);
	}

	[Fact]
	public void BulletIgnoresUntaggedObjectsAndIsGoneAfterItsTime () {
		Battle battle = new Battle();
		GameObject bullet = (GameObject)UnityEngine.Object.Instantiate(battle.playerHome.HomeBullet, new Vector3(), Quaternion.identity);
		GameObject wall = new GameObject("Wall");
		bullet.SendMessage("OnTriggerEnter2D", wall.AddComponent<Collider2D>());
		// The wall is untagged, so the bullet stays after touching it; it is present at 1.1 s and
		// gone at 1.3 s, so its delayed Destroy falls due in between.
		Frames(11, 0.1f);
		Assert.True(bullet != null);
		Frames(2, 0.1f);
		Assert.True(bullet == null);
	}

	[Fact]
	public void HomeHitMovesTheClipAndFloatsTheDamageBackToThePool () {
		Battle battle = new Battle();
		Frames(1, 0.1f);
		// 25 damage moves the clip rect's x to -0.25, a hundredth per point; the crit shows the
		// number at scale 2.
		Assert.Contains("HpHit(Clone): -25", Output(() => battle.enemyHome.HomeHit(true, 25)));
		Assert.Equal(-0.25f, battle.enemyHome.bar_fill_hp.ClipRect.x, 3);
		HpHit number = UnityEngine.Object.FindObjectsOfType<HpHit>().Single();
		Assert.Equal(2, number.txtHp.scale.x);
		Assert.Equal(0.5f, number.transform.position.y, 3);
		// After 0.6 s the number has risen from 0.5 to 0.6 and gone back to the pool inactive; the
		// next hit reuses that same object at scale 1.
		Frames(6, 0.1f);
		Assert.False(number.gameObject.activeSelf);
		Assert.Equal(0.6f, number.transform.position.y, 3);
		battle.enemyHome.HomeHit(false, 10);
		Assert.Same(number, UnityEngine.Object.FindObjectsOfType<HpHit>().Single());
		Assert.Equal(1, number.txtHp.scale.x);
		Assert.Equal("-10", number.txtHp.text);
	}

	[Theory]
	[InlineData(1, true, 15)]
	[InlineData(1, false, 50)]
	[InlineData(2, true, 50)]
	public void ShieldTakesThirtyPercentOnThePlayersHomeOnly (int typeOfHome, bool shield, int damage) {
		game.isHomeShield = shield;
		Battle battle = new Battle();
		Frames(1, 0.1f);
		Home home = typeOfHome == 1 ? battle.playerHome : battle.enemyHome;
		Assert.Contains("-" + damage, Output(() => home.HomeHit(false, 50)));
		Assert.Equal(-damage / 100f, home.bar_fill_hp.ClipRect.x, 3);
	}

	/// <summary>
	/// The hit sets the finish at once, but the window opens a frame later; gameTime and kills set
	/// in between reach the result because GameController stops writing gameTime once finished.
	/// </summary>
	static string DestroyHome (Battle battle, Home home, int gameTime, int kills) {
		Frames(1, 0.1f);
		string output = Output(() => home.HomeHit(false, 100));
		Assert.True(battle.controller._bIsFinish);
		Assert.False(battle.result.gameObject.activeSelf);
		GameManager.instance().gameTime = gameTime;
		GameManager.instance().killEnemy = kills;
		output += Output(() => Frames(1, 0.1f));
		Assert.True(battle.result.gameObject.activeSelf);
		Assert.False(home.img_home.activeSelf);
		Assert.True(home.img_destroy.activeSelf);
		return output;
	}

	[Theory]
	[InlineData(3, 0, 3800, 3)]
	[InlineData(180, 5, 500, 2)]
	[InlineData(180, 0, 250, 1)]
	public void EnemyHomeDestroyedOpensTheVictoryWithItsStars (int gameTime, int kills, int score, int stars) {
		Battle battle = new Battle();
		string output = DestroyHome(battle, battle.enemyHome, gameTime, kills);
		Assert.Contains("Sound: destory", output);
		Assert.Contains("Sound: win", output);
		Assert.Equal("Victory", battle.result.txtResult.text);
		Assert.Equal(score.ToString(), battle.result.txtScore.text);
		Assert.Equal(stars, battle.result.stars.Count(star => star.activeSelf));
	}

	[Fact]
	public void PlayersHomeDestroyedOpensTheDefeatWithTheKillReward () {
		Battle battle = new Battle();
		string output = DestroyHome(battle, battle.playerHome, 50, 3);
		Assert.Contains("Sound: lose", output);
		Assert.Equal("Defeat", battle.result.txtResult.text);
		Assert.Equal("0", battle.result.txtScore.text);
		Assert.Equal("6", battle.result.txtKillReward.text);
		Assert.Equal(0, battle.result.stars.Count(star => star.activeSelf));
	}

	[Fact]
	public void TutorialHandMovesRightAndBackAgain () {
		new Battle();
		GameObject hand = new GameObject("Hand");
		hand.transform.localPosition = new Vector3(1, 0, 0);
		hand.AddComponent<HandTutorial>();
		Frames(5, 0.05f);
		Assert.Equal(1.3f, hand.transform.localPosition.x, 3);
		Frames(5, 0.05f);
		Assert.Equal(1f, hand.transform.localPosition.x, 3);
		Frames(2, 0.05f);
		Assert.Equal(1.12f, hand.transform.localPosition.x, 3);
	}

	[Fact]
	public void GemPacksComeOnlyWhenTheStoreAnswersPaid () {
		new Battle();
		GameObject shop = new GameObject("Shop");
		shop.AddComponent<InAppController>();
		shop.AddComponent<WindowsShopGem>();
		Frames(1, 0.1f);
		int gems = game.gem;
		game.RemoveAds = 0;
		Assert.Equal("", Output(() => InAppController.Buy(InAppController.item_55gem)));
		Assert.Equal(gems, game.gem);
		Assert.Equal(0, game.RemoveAds);
		Reign.InAppPurchaseManager.MainInAppAPI.AnswerPaid = true;
		try {
			string[] packs = { InAppController.item_20gem, InAppController.item_55gem, InAppController.item_125gem, InAppController.item_300gem, InAppController.item_500gem };
			int[] packGems = { 20, 55, 125, 300, 500 };
			for (int i = 0; i < packs.Length; i++) {
				gems = game.gem;
				Assert.Contains("Buy Success!", Output(() => InAppController.Buy(packs[i])));
				Assert.Equal(gems + packGems[i], game.gem);
			}
			Assert.Equal(1, game.RemoveAds);
			Assert.Contains("Failed: com.example.none", Output(() => InAppController.Buy("com.example.none")));
			// gems still holds the count from before the last pack, so +500 shows the unknown ID
			// added nothing.
			Assert.Equal(gems + 500, game.gem);
		} finally {
			Reign.InAppPurchaseManager.MainInAppAPI.AnswerPaid = false;
		}
	}

	[Fact]
	public void LeaderboardShowsSubmittedScoresAndLogsFailures () {
		new Battle();
		Assert.Contains("Error: ", Output(() => Leaderboard.SubmitScore(10)));
		new GameObject("Leaderboard").AddComponent<Leaderboard>();
		Frames(1, 0.1f);
		Leaderboard.SubmitScore(1234);
		Leaderboard.SubmitScore(567);
		Assert.Contains("NinjaAlliance: 1234, 567", Output(() => Leaderboard.ShowLeaderboards()));
	}

	[Fact]
	public void VietnameseLettersLoseTheirSigns () {
		Assert.Equal("Tieng Viet co dau, DUONG NHA", GameTool.RemoveSign4VietnameseString("Tiếng Việt có dấu, ĐƯỜNG NHÀ"));
	}
}
