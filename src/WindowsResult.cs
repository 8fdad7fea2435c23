/*
 * Fills the result window: the outcome word, the score and three rewards are written to their text
 * meshes and committed one by one, then each star is switched on or off.
 */
using UnityEngine;

public class WindowsResult : MonoBehaviour {
	public tk2dTextMesh txtResult;
	public tk2dTextMesh txtScore;
	public tk2dTextMesh txtHomeReward;
	public tk2dTextMesh txtKillReward;
	public tk2dTextMesh txtTimeReward;
	public GameObject[] stars;

	public void SetResult (bool win, int score, int homeReward, int killReward, int timeReward, int starAmount) {
		show(txtResult, win ? "Victory" : "Defeat");
		show(txtScore, score);
		show(txtHomeReward, homeReward);
		show(txtKillReward, killReward);
		show(txtTimeReward, timeReward);
		for (int i = 0; i < stars.Length; i++) {
			// starAmount 2 shows stars 0 and 1 and hides star 2; 0 or less hides all.
			stars[i].SetActive(i < starAmount);
		}
	}

	void show (tk2dTextMesh txt, object value) {
		txt.text = value.ToString();
		txt.Commit();
	}
}
