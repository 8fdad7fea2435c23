/// <summary>
/// Holds DetailPlayer; PlayerHit passes the damage straight to the shared Hit.
/// </summary>
public class PlayerController : UnitController {
	public C_UnitData DetailPlayer = new C_UnitData();

	public void PlayerHit (float damage) {
		Hit(DetailPlayer, damage);
	}
}
