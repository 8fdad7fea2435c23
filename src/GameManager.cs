/*
 * Keeps game-wide state in one shared object: currency, sound settings, per-hero unlock, level and
 * experience arrays, stage progress, achievement tables and per-battle counters. Other code
 * reaches it through instance(), which creates the object on the first call and returns that same
 * object on every later call. It is a plain C# class, not a MonoBehaviour, so it belongs to no
 * scene and is not destroyed by scene loads. The readonly KEY_ strings are fixed names whose
 * spelling matches the data fields. ResetGame clears the battle counters that Home reads when it
 * computes rewards.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager{
	public int music = 1;
	public int sound = 1;
	/// <summary>
	/// Price per hero slot; slot 0 costs 0.
	/// </summary>
	public readonly int[] PlayerPrice = new int[]{0, 15, 20, 10000, 20, 20000, 30000, 25, 35};
	private static GameManager mInstance;
	public int gold = 9898989;
	public int gem = 9898989;
	public int currentStage = 1;
	public int Rate;
	public int RemoveAds;

    #region Var Key
    public readonly string KEY_gold = "gold";
    public readonly string KEY_gem = "gem";
    public readonly string KEY_PlayerUnlock = "PlayerUnlock";
    public readonly string KEY_PlayerLevel = "PlayerLevel";
    public readonly string KEY_PlayerExp = "PlayerExp";
    public readonly string KEY_EnemyLevel = "EnemyLevel";
    public readonly string KEY_Star = "Star";
    public readonly string KEY_UnlockStage = "UnlockStage";
    public readonly string KEY_Music = "music";
    public readonly string KEY_Sound = "sound";
    public readonly string KEY_BestScore = "best_score";
    public readonly string KEY_Goldx2 = "goldx2";
    public readonly string KEY_HomeShield = "homeshield";
    public readonly string KEY_Energy = "energy";
    public readonly string KEY_Hp = "hp";
    public readonly string KEY_SkillLevel = "SkillLevel";
    public readonly string KEY_SkillTime = "SkillTime";
    public readonly string KEY_GameLevelPass = "GameLevelPass";
    public readonly string KEY_Tutorial = "tutorial";
    public readonly string SceneName = "Game";
    #endregion

    /// <summary>
    /// Lazy creation: the first call builds the object and every later call returns the same one.
    /// </summary>
    public static GameManager instance(){
		if(mInstance == null){
			
			mInstance = new GameManager();
		}
		return mInstance;
	}
	/// <summary>
	/// Three selection slots, each starting at -1.
	/// </summary>
	public int[] HeroSelectedCheck={-1,-1,-1};
	/// <summary>
	/// Only slot 0 starts at 1; the other seven start at 0.
	/// </summary>
	public int[] PlayerUnlock= {1,0,0,0,0,0,0,0};
	public int[] PlayerLevel = new int[8];
	public float[] PlayerExp = new float[8];
	public int[] Star = new int[30];
	public int[] EnemyLevel = new int[3];
	public int intCountGame;
	public int intTmp ;
	/// <summary>
	/// Seven entries, one for each entry of achievementInfo, all starting at (0,0).
	/// </summary>
	public UnityEngine.Vector2[] Achievments =	{new UnityEngine.Vector2(0,0),new UnityEngine.Vector2(0,0),new UnityEngine.Vector2(0,0),new UnityEngine.Vector2(0,0),new UnityEngine.Vector2(0,0),new UnityEngine.Vector2(0,0),new UnityEngine.Vector2(0,0)};
	/// <summary>
	/// Four entries, matching the four slots of v_achievementInfo.
	/// </summary>
	public UnityEngine.Vector2[] VideoAchievments = {new UnityEngine.Vector2(0,0),new UnityEngine.Vector2(0,0),new UnityEngine.Vector2(0,0),new UnityEngine.Vector2(0,0)};


	public int unlockStage;
	public bool[] isPassLevel = new bool[30];
	public int best_score;
	public int gameTime;
	public int killEnemy;
	public int exp;
	/// <summary>
	/// Each achievement has five rising thresholds, and its text holds a {1} placeholder for the
	/// current threshold.
	/// </summary>
	public C_Achievement[] achievementInfo = new C_Achievement[] {
		new C_Achievement(new int[] {1, 2, 3, 4, 5 }, "Unlock {1} heroe(s) in hero interface"),
		new C_Achievement(new int[] {5, 10, 15, 20, 30}, "Kill {1} enemy heroes"),
		new C_Achievement(new int[] { 5, 10, 15, 20, 30 }, "Pass the {1} level"),
		new C_Achievement(new int[] { 5, 10, 15, 20, 25 }, "Have a hero level {1}"),
		new C_Achievement(new int[] { 10, 20, 30, 40, 50 }, "Fight {1} times battle"),
		new C_Achievement(new int[] { 5, 10, 15, 20, 25 }, "Upgrade sword soldier to level {1}"),
        new C_Achievement(new int[] {3,  6, 9, 12, 15}, "Get {1} wins three stars")
        };
    /// <summary>
    /// Only the first two slots are built, each pairing five thresholds with five reward amounts;
    /// slots 2 and 3 are null, so readers must check for null.
    /// </summary>
    public C_Achievement[] v_achievementInfo = new C_Achievement[] {
        new C_Achievement(new int[] { 1, 2, 5, 10, 50 }, new int[] { 1000, 2500, 8000, 15000, 100000 }),
        new C_Achievement(new int[] { 1, 2, 5, 10, 50 }, new int[] { 1, 2, 8, 15, 100 }),
		null,
		null
    };

	public List<ArrayWrapper> EnemySelectedCheck;
	public List<ArrayWrapper> SkillLevel;
	public List<ArrayWrapper> SkillTime;
	public bool isGoldX2;
	public bool isHomeShield;
	public bool isEnergy;
	public bool isHp;
	public int tutorial;
	
	/// <summary>
	/// Clears only the per-battle counters; gameTime and killEnemy feed Home's timeReward and
	/// killReward, and stage progress is left as it is.
	/// </summary>
	public void ResetGame(){
		exp=0;
		gameTime=0;
		killEnemy=0;
	}
}
