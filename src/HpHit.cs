/*
 * Floating damage number: it shows "-N", rises 0.1 over half a second, then returns itself to the
 * "Pool" pool.
 */
using UnityEngine;
using PathologicalGames;

public class HpHit : MonoBehaviour {
	public tk2dTextMesh txtHp;
	public int NumberHp;
	public void move(){
		txtHp.text = ("-" + NumberHp.ToString());
		txtHp.Commit();
		// OnComplete despawns the object, so move must be the last call in Home's spawn sequence.
		LeanTween.moveY(this.gameObject, this.transform.position.y+0.1f, 0.5f).setEase (LeanTweenType.easeOutBack).setOnComplete (OnComplete);
	}
	void OnComplete(){
		PoolManager.Pools["Pool"].Despawn(this.gameObject.transform);
	}
	public void dontcrit(){
		txtHp.scale = new Vector3(1,1,1);
	}
	
	public void crit(){
		txtHp.scale = new Vector3(2,2,2);
	}
	
	/// <summary>
	/// Same scale as dontcrit; Home calls it before choosing crit or not.
	/// </summary>
	public void reset(){
		txtHp.scale = new Vector3(1,1,1);
	}
}
