/// <summary>
/// Pairs targets with a description or a reward array; whichever the chosen constructor skips stays
/// null.
/// </summary>
public class C_Achievement {
	public int[] mTarget;
	public string mDescription;
	public int[] mReward;

	public C_Achievement (int[] target, string description) {
		mTarget = target;
		mDescription = description;
	}

	public C_Achievement (int[] target, int[] reward) {
		mTarget = target;
		mReward = reward;
	}
}
