// a unit's data: its defence and hit points
public class C_UnitData {
	public float mDefen;
	public float mHp;
}
