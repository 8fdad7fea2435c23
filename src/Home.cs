/*
 * Runs one side's base in battle: it fires bullets at the nearest opposing unit, takes damage, and
 * ends the match when its hit points run out. mTypeOfHome picks the side. Type 1 shoots at
 * GameController.Enemys, can be shielded, and plays the lose sound when it is destroyed. Type 2
 * shoots at GameController.Players and plays the win sound when it is destroyed. HomeHit lowers hp
 * and moves the hp bar. The first time hp reaches zero it raises HomeDumped. OnHomeDumped then
 * waits for the explosion animation to finish, computes the rewards and stars, and shows the
 * result window.
 */
using UnityEngine;
using System.Linq;
using System;
using PathologicalGames;

public class Home : MonoBehaviour {
	
	#region Home Bullet

	public GameObject WindowsResult;
	public tk2dClippedSprite bar_fill_hp;
	public GameObject HpHitPrefab;
	public GameObject explode_home;
	public GameObject img_home;
	public GameObject img_destroy;
	
	public event EventHandler HomeDumped;
	public int mTypeOfHome;
	private int maxHp;
	private float currentHp;	
	
	void Start () {
        // Max hp grows with the stage, for example stage 3 gives 300.
        maxHp = GameManager.instance().currentStage * 100;
		currentHp = maxHp;
		
		// Subscribing here, inside the component, means HomeHit always finds a listener after
		// Start.
		HomeDumped += OnHomeDumped;
	}

	private int homeReward;
	private int timeReward;
	private int killReward;

	private int score;
	private int starAmount;
	private void OnHomeDumped(object sender, EventArgs e){

		// Setting _bIsFinish stops Update in every Home, so both bases stop firing.
		GameController.instance.Enemys.Remove(gameObject);
		GameController.instance._bIsFinish = true;
		GameObject explode = (GameObject)Instantiate(explode_home, transform.position, Quaternion.identity);
        // The rewards are computed only after the explosion animation completes, and the explosion
        // object is destroyed at that same moment.
        explode.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = (sprite, clip) =>
        {
            Destroy(explode);
            img_home.SetActive(false);
            img_destroy.SetActive(true);
            // Uses the hp ratio of the Home on Players[0], not this one. Example: stage 2 with
            // that home at full hp gives 2*25*0.4*1 = 20.
            homeReward = (int)(GameManager.instance().currentStage * 25 * 0.4f * (GameController.instance.Players[0].GetComponent<Home>().currentHp / maxHp));
            if (180 >= GameManager.instance().gameTime)
            {
                // Fast wins pay more. Example: gameTime 80 gives 100^1.2 ≈ 251.2, divided by 20
                // that is 12.56, cast to 12.
                timeReward = (int)(Math.Pow(180 - GameManager.instance().gameTime, 1.2f) / 20);
            }
            else
            {
                timeReward = (int)((GameManager.instance().currentStage * 25 + 75) * 0.4f * (150 - GameManager.instance().gameTime) / 150);
            }
            killReward = GameManager.instance().killEnemy * 2;
            // Type 1 is the home that targets Enemys, so its destruction is a loss. Type 2 targets
            // Players, so its destruction is a win.
            switch (mTypeOfHome)
            {
                case 1:
                    AudioController.Instance.playAudio(AudioController.Instance.lose);
                    WindowsResult.GetComponent<WindowsResult>().SetResult(false, 0, 0, killReward, 0, 0);
                    break;

                case 2:
                    AudioController.Instance.playAudio(AudioController.Instance.win);
                    // Example: stage 1 with home 10, time 12 and kill 6 gives 25*28 = 700 before
                    // the time bonus.
                    score = GameManager.instance().currentStage * 25 * (homeReward + timeReward + killReward);
                    if (180 >= GameManager.instance().gameTime)
                    {
                        
                        // The bonus grows as gameTime shrinks. The division is done in float and
                        // then cast to int.
                        score += (int)((GameManager.instance().currentStage * 25 + 75) * 0.5f * (180 - GameManager.instance().gameTime) / GameManager.instance().gameTime);
                    }
                    
                    // Stars come from score relative to stage*1000. Example: stage 2 with score
                    // 1700 gives a ratio of 0.85, which is 3 stars; 1200 gives 0.6, which is 2
                    // stars; anything lower gives 1.
                    float scoreRatio = (float)score / (GameManager.instance().currentStage * 1000);
                    if (scoreRatio >= 0.8f)
                    {
                        starAmount = 3;
                    }
                    else
                    {
                        if (scoreRatio >= 0.5f)
                        {
                            starAmount = 2;
                        }
                        else
                        {
                            starAmount = 1;
                        }
                    }

                    WindowsResult.GetComponent<WindowsResult>().SetResult(true, score, homeReward, killReward, timeReward, starAmount);
                    break;
            }
            WindowsResult.SetActive(true);
        };
	}

	public GameObject HomeBullet;
	public Transform attackpoint;
	/// <summary>
	/// Seconds since the last shot; a shot is allowed once this passes 1.
	/// </summary>
	float time=0; //should set to 0
	GameObject target;
	// Update is called once per frame
	void Update () {
        if (!GameController.instance._bIsFinish)
        {
            time += Time.deltaTime;

            switch (mTypeOfHome)
            {
                case 1:
                    if (GameController.instance.Enemys.Count != 0)
                    {
                        // Nulls are filtered out first. Aggregate then keeps the nearer of each
                        // pair, which leaves the closest enemy.
                        target = GameController.instance.Enemys.Where(x => x != null).Aggregate((current, next) => Vector2.Distance(current.transform.position, transform.position) < Vector2.Distance(next.transform.position, transform.position) ? current : next);
                    }
                    else
                    {
                        target = null;
                    }
                    // Fires only at targets within 5 units, at most about once per second.
                    if (target != null && Vector2.Distance(transform.position, target.transform.position) < 5)
                    {
                        if (time > 1)
                        {
                            time = 0;
                            GameObject bullet = (GameObject)Instantiate(HomeBullet, attackpoint.position, Quaternion.identity);

                            // The impulse is scaled by distance times 2, so farther targets get a
                            // harder push along the aim direction.
                            bullet.GetComponent<Rigidbody2D>().AddForce((target.transform.position - attackpoint.position).normalized * Vector2.Distance(transform.position, target.transform.position) * 2, ForceMode2D.Impulse);
                        }
                    }
                    break;

                case 2:
                    if (GameController.instance.Players.Count != 0)
                    {
                        target = GameController.instance.Players.Where(x => x != null).Aggregate((current, next) => Vector2.Distance(current.transform.position, transform.position) < Vector2.Distance(next.transform.position, transform.position) ? current : next);
                    }
                    else
                    {
                        target = null;
                    }
                    if (target != null && Vector2.Distance(transform.position, target.transform.position) < 5)
                    {
                        if (time > 1)
                        {
                            time = 0;
                            GameObject bullet = (GameObject)Instantiate(HomeBullet, attackpoint.position, Quaternion.identity);

                            bullet.GetComponent<Rigidbody2D>().AddForce((target.transform.position - attackpoint.position).normalized * Vector2.Distance(transform.position, target.transform.position) * 2, ForceMode2D.Impulse);
                        }
                    }
                    break;
            }
        }
	}
	
	

	  // Attacked or destroyed by the player
	public void HomeHit(bool crit, float damage){

		// decrease hitpoints
		float tmpDamage = damage; 

		switch (mTypeOfHome)
		{
			case 1:
                    // A shielded type-1 home takes only 30% of the damage, so 50 damage becomes
                    // 15.
                    if (GameManager.instance().isHomeShield)
				{
					tmpDamage=(damage*30)/100;
					currentHp -= tmpDamage;
				} else {
					currentHp -= tmpDamage;
				}
			
			break;
			
			case 2:
				currentHp -= tmpDamage;
			break;
		}
		
		if (currentHp <= 0)
		{
			// x = -1 puts the bar in its fully emptied position.
			bar_fill_hp.ClipRect = new Rect(-1,0,1,1);
			// Destroyed
			if (HomeDumped != null && !isHomeDump)
			{
				// The flag makes the event, the reward flow and the destroy sound run once, even
				// if hits keep arriving after hp reaches zero.
				isHomeDump = true;
				HomeDumped(this, EventArgs.Empty);
				AudioController.Instance.playAudio(AudioController.Instance.destory);
			}
		}
		else
		{
			// Moves the bar left by the fraction of max hp lost. Example: 30 damage on 300 max hp
			// moves x by 0.1.
			bar_fill_hp.ClipRect = new Rect(bar_fill_hp.ClipRect.x-tmpDamage/maxHp,0,1,1);
			///spawn
			Transform hpHit = PoolManager.Pools["Pool"].Spawn(HpHitPrefab);
			hpHit.gameObject.GetComponent<HpHit>().NumberHp = Mathf.RoundToInt(tmpDamage);
			hpHit.position = new Vector3(this.gameObject.transform.position.x-0.1f, this.gameObject.transform.position.y + 0.5f, this.gameObject.transform.position.z);
			hpHit.rotation = Quaternion.identity;
			hpHit.gameObject.GetComponent<HpHit>().reset();
			if(!crit){
				hpHit.gameObject.GetComponent<HpHit>().dontcrit();
			}else{
				hpHit.gameObject.GetComponent<HpHit>().crit();
			}
			hpHit.gameObject.GetComponent<HpHit>().move();
		}
	}
	#endregion
	private bool isHomeDump = false;
}
