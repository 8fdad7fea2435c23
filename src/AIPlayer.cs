/// <summary>
/// Holds DataPlayer; AIHit passes only the damage to Hit, crit ignored.
/// </summary>
public class AIPlayer : UnitController {
	public C_UnitData DataPlayer = new C_UnitData();

	public void AIHit (bool crit, float damage) {
		Hit(DataPlayer, damage);
	}
}
