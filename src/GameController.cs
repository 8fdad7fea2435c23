/*
 * Shares each side's object list and the finish flag through instance; Start resets the game, and
 * each frame before the finish writes whole elapsed seconds to gameTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
	public static GameController instance;
	public List<GameObject> Players = new List<GameObject>();
	public List<GameObject> Enemys = new List<GameObject>();
	public bool _bIsFinish;
	private float battleTime;

	void Awake () {
		instance = this;
	}

	void Start () {
		GameManager.instance().ResetGame();
	}

	void Update () {
		if (!_bIsFinish) {
			battleTime += Time.deltaTime;
			GameManager.instance().gameTime = (int)battleTime;
		}
	}
}
