/// <summary>
/// Holds DataEnemy; AIEnemyHit passes only the damage to Hit, ignoring type and crit.
/// </summary>
public class AIEnemy : UnitController {
	public C_UnitData DataEnemy = new C_UnitData();

	public void AIEnemyHit (int type, bool crit, float damage) {
		Hit(DataEnemy, damage);
	}
}
