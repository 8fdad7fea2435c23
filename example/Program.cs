// The start: does the engine's part only. It builds the battle's objects as the scene would, runs
// frames, delivers the bullets' touches (the physics' part) and makes the calls that a player would.
using UnityEngine;
using PathologicalGames;

// the battle's scene: the player's home at x 0, the enemy's at x 10, an enemy unit within reach of the
// player's home and a player unit within reach of the enemy's
public class Battle {
	public GameController controller;
	public Home playerHome, enemyHome;
	public WindowsResult result;
	public RedEnemyController enemy;
	public PlayerController player;

	/// <summary>
	/// Engine.NewScene comes first so objects left by an earlier Battle are destroyed and get no
	/// frames. AddComponent runs Awake at once, so GameController.instance and
	/// AudioController.Instance exist before any unit can be hit.
	/// </summary>
	public Battle () {
		Engine.NewScene();
		controller = new GameObject("GameController").AddComponent<GameController>();
		AudioController audio = new GameObject("AudioController").AddComponent<AudioController>();
		audio.lose = new AudioClip { name = "lose" };
		audio.win = new AudioClip { name = "win" };
		audio.destory = new AudioClip { name = "destory" };
		audio.hit4 = new AudioClip { name = "hit4" };
		// A new pool under this key, so copies spawned in an earlier battle are not handed out
		// again.
		PoolManager.Pools["Pool"] = new SpawnPool();

		result = new GameObject("WindowsResult").AddComponent<WindowsResult>();
		// The result window starts hidden; Main's last battle loop and the tests wait for a
		// destroyed home to make it active.
		result.gameObject.SetActive(false);
		result.txtResult = Text("Result");
		result.txtScore = Text("Score");
		result.txtHomeReward = Text("HomeReward");
		result.txtKillReward = Text("KillReward");
		result.txtTimeReward = Text("TimeReward");
		result.stars = new[] { new GameObject("Star1"), new GameObject("Star2"), new GameObject("Star3") };

		playerHome = MakeHome(1, 0);
		enemyHome = MakeHome(2, 10);
		// Each unit stands 3 along x from the opposing home (enemy at 3 from the player's home at
		// 0, player at 7 from the enemy's at 10), so that home fires at it.
		enemy = Unit<RedEnemyController>("Enemy", 3);
		enemy.DetailEnemy.mHp = 30;
		player = Unit<PlayerController>("Player", 7);
		player.DetailPlayer.mHp = 30;
		// Each home goes in at index 0, ahead of its unit; Hit removes a dying unit from these
		// lists and counts a kill only when it came out of Enemys.
		controller.Players.InsertRange(0, new[] { playerHome.gameObject, player.gameObject });
		controller.Enemys.InsertRange(0, new[] { enemyHome.gameObject, enemy.gameObject });
	}

	static tk2dTextMesh Text (string name) {
		return new GameObject(name).AddComponent<tk2dTextMesh>();
	}

	Home MakeHome (int type, float x) {
		Home home = new GameObject("Home" + type).AddComponent<Home>();
		home.transform.position = new Vector3(x, 0, 0);
		home.mTypeOfHome = type;
		home.WindowsResult = result.gameObject;
		home.bar_fill_hp = new GameObject("HpBar" + type).AddComponent<tk2dClippedSprite>();
		// Engine.Prefab takes the template out of the frame list, so it gets no Update and
		// FindObjectsOfType skips it; only copies made from it take part.
		GameObject hpHit = Engine.Prefab(new GameObject("HpHit"));
		hpHit.AddComponent<HpHit>().txtHp = hpHit.AddComponent<tk2dTextMesh>();
		home.HpHitPrefab = hpHit;
		home.explode_home = Engine.Prefab(new GameObject("Explosion"));
		home.explode_home.AddComponent<tk2dSpriteAnimator>();
		home.img_home = new GameObject("HomePicture" + type);
		home.img_destroy = new GameObject("DestroyedPicture" + type);
		home.img_destroy.SetActive(false);
		home.HomeBullet = Engine.Prefab(new GameObject("HomeBullet"));
		home.HomeBullet.AddComponent<HomeBullet>();
		// Frame reads this body's velocity on each copy to choose which unit the bullet touches.
		home.HomeBullet.AddComponent<Rigidbody2D>();
		home.attackpoint = new GameObject("AttackPoint" + type).transform;
		home.attackpoint.position = new Vector3(x, 1, 0);
		return home;
	}

	// a unit of the game's five kinds, tagged Player or Enemy, with its collider
	public static T Unit<T> (string tag, float x) where T : UnitController, new() {
		// The tag sets the unit's side; a test checks that a bullet ignores untagged objects.
		GameObject unit = new GameObject(typeof(T).Name) { tag = tag };
		unit.transform.position = new Vector3(x, 0, 0);
		unit.AddComponent<Collider2D>();
		return unit.AddComponent<T>();
	}

	// the physics' part: each bullet touches the unit on the side it flies to
	public void Frame (float deltaTime) {
		Engine.RunFrame(deltaTime);
		foreach (HomeBullet bullet in Object.FindObjectsOfType<HomeBullet>()) {
			// A bullet flying right, from the player's home at x 0, touches the enemy; any other,
			// including one with velocity x 0, touches the player. Nothing moves bullets, so the
			// touch comes in the frame that fired them.
			UnitController target = bullet.gameObject.GetComponent<Rigidbody2D>().velocity.x > 0 ? (UnitController)enemy : player;
			// A destroyed unit is false here, so bullets fired after its death touch nothing.
			if (target) {
				bullet.gameObject.SendMessage("OnTriggerEnter2D", target.gameObject.GetComponent<Collider2D>());
			}
		}
	}
}

static class Program {
	static void Main () {
		GameManager game = GameManager.instance();
		game.currentStage = 2;
		Battle battle = new Battle();
		string last = "";
		// 80 frames of 0.05 s cover 4 s; a line prints only when an HP or the kill count changed
		// since the frame before.
		for (int frame = 1; frame <= 80; frame++) {
			battle.Frame(0.05f);
			string line = "enemy unit HP " + (battle.enemy ? battle.enemy.DetailEnemy.mHp.ToString("0.0") : "0, destroyed") + "; player unit HP " + (battle.player ? battle.player.DetailPlayer.mHp.ToString("0.0") : "0, destroyed") + "; kills " + game.killEnemy;
			if (line != last) {
				System.Console.WriteLine("t " + (frame * 0.05f).ToString("0.00") + " s: " + line);
			}
			last = line;
		}
		// Hits the enemy home for 60 each time, a crit on even counts, until the controller's
		// finish flag is set; the loop has no other exit.
		for (int hit = 1; !battle.controller._bIsFinish; hit++) {
			battle.enemyHome.HomeHit(hit % 2 == 0, 60);
		}
		while (!battle.result.gameObject.activeSelf) {
			battle.Frame(0.05f);
		}
		int stars = 0;
		foreach (GameObject star in battle.result.stars) {
			stars += star.activeSelf ? 1 : 0;
		}
		System.Console.WriteLine("Stars: " + stars + ", battle time " + game.gameTime + " s");

		GameObject shop = new GameObject("Shop");
		shop.AddComponent<InAppController>();
		shop.AddComponent<WindowsShopGem>();
		GameObject leaderboard = new GameObject("Leaderboard");
		leaderboard.AddComponent<Leaderboard>();
		// One frame so the shop's and the leaderboard's Start run before any Buy or score call.
		Engine.RunFrame(0.05f);
		System.Console.WriteLine("Gems before: " + game.gem);
		System.Console.WriteLine("Buying the 20 gem pack");
		// The store stub answers unpaid unless AnswerPaid is set, so the gem count printed after
		// should match the one before.
		InAppController.Buy(InAppController.item_20gem);
		InAppController.Buy("com.example.unknown");
		System.Console.WriteLine("Gems after: " + game.gem);

		Leaderboard.SubmitScore(int.Parse(battle.result.txtScore.text));
		Leaderboard.ShowLeaderboards();

		GameObject hand = new GameObject("Hand");
		hand.AddComponent<HandTutorial>();
		for (int frame = 0; frame < 10; frame++) {
			Engine.RunFrame(0.05f);
			System.Console.WriteLine("Hand x " + hand.transform.localPosition.x.ToString("0.00"));
		}

		System.Console.WriteLine(GameTool.RemoveSign4VietnameseString("Chiến thắng rồi! Đội quân ninja đã về nhà."));
	}
}
