/// <summary>
/// Holds DetailEnemy; EnemyHit passes only the damage to Hit, crit ignored.
/// </summary>
public class BlueEnemyController : UnitController {
	public C_UnitData DetailEnemy = new C_UnitData();

	public void EnemyHit (bool crit, float damage) {
		Hit(DetailEnemy, damage);
	}
}
