using UnityEngine;

// the part that all units share: a hit takes HP, and at 0 HP the unit leaves its side's list and is
// destroyed; an enemy's death counts as a kill
public class UnitController : MonoBehaviour {

	protected void Hit (C_UnitData data, float damage) {
		data.mHp -= damage;
		if (data.mHp > 0) {
			return;
		}
		if (GameController.instance.Enemys.Remove(gameObject)) {
			GameManager.instance().killEnemy++;
		} else {
			GameController.instance.Players.Remove(gameObject);
		}
		Destroy(gameObject);
	}
}
