/// <summary>
/// Holds DetailEnemy; EnemyHit passes only the damage to Hit, ignoring type and crit.
/// </summary>
public class RedEnemyController : UnitController {
	public C_UnitData DetailEnemy = new C_UnitData();

	public void EnemyHit (int type, bool crit, float damage) {
		Hit(DetailEnemy, damage);
	}
}
