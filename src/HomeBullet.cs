/*
 * Bullet fired by Home. It damages the first Player- or Enemy-tagged unit it touches, or removes
 * itself after 1.2 seconds.
 */
using UnityEngine;

public class HomeBullet : MonoBehaviour {
 

	void Start () {
        // Lifetime limit, so missed shots do not linger.
        Destroy(gameObject, 1.2f);
	}

	private void OnTriggerEnter2D(Collider2D coll)
	{
		// Only the tags decide what counts as a hit; the bullet carries no record of which home
		// fired it.
		if(coll.gameObject.tag=="Player" || coll.gameObject.tag=="Enemy"){
			AudioController.Instance.playAudio (AudioController.Instance.hit4);
			float damage = 0;
			GameObject unit = coll.gameObject;
			if (unit.GetComponent<RedEnemyController>() != null)
			{
				// Damage is scaled down by defence and up by stage. Example: defence 100 at stage
				// 2 gives 100/200*2*10 = 10.
				damage = (100f / (100f + unit.GetComponent<RedEnemyController>().DetailEnemy.mDefen)) * GameManager.instance().currentStage * 10f;
				// Adds up to ±10%, so the 10 above lands between 9 and 11.
				damage = damage + Random.Range(damage * -0.1f, damage * 0.1f);
				coll.gameObject.GetComponent<RedEnemyController>().EnemyHit(0,false, damage);
				
			}
			
			if (unit.GetComponent<AIEnemy>()!= null)
			{
				
				
				damage = (100f / (100f + unit.GetComponent<AIEnemy>().DataEnemy.mDefen)) * GameManager.instance().currentStage * 10f;
                damage = damage + Random.Range(damage * -0.1f, damage * 0.1f);
                coll.gameObject.GetComponent<AIEnemy>().AIEnemyHit(0,false, damage);
				
			}
			
			// The component checks are independent, so a unit carrying more than one of these
			// controllers is damaged by each of them.
			if (unit.GetComponent<BlueEnemyController>() != null)
			{
				damage = (100f / (100f + unit.GetComponent<BlueEnemyController>().DetailEnemy.mDefen)) * GameManager.instance().currentStage * 10f;
                damage = damage + Random.Range(damage * -0.1f, damage * 0.1f);
                coll.gameObject.GetComponent<BlueEnemyController>().EnemyHit(false, damage);
			}

			if (unit.GetComponent<PlayerController>()!= null)
			{
				damage = (100f / (100f + unit.GetComponent<PlayerController>().DetailPlayer.mDefen)) * GameManager.instance().currentStage * 10f;
				
                damage = damage + Random.Range(damage * -0.1f, damage * 0.1f);
                coll.gameObject.GetComponent<PlayerController>().PlayerHit(damage);
				
			}
			
			if (unit.GetComponent<AIPlayer>()!= null)
			{
				
					damage = (100f / (100f + unit.GetComponent<AIPlayer>().DataPlayer.mDefen)) * GameManager.instance().currentStage * 10f;

                damage = damage + Random.Range(damage * -0.1f, damage * 0.1f);
                coll.gameObject.GetComponent<AIPlayer>().AIHit(false, damage);
				
			}
			// The bullet is destroyed after the first qualifying hit, whichever controllers were
			// found.
			Destroy (this.gameObject);
		}
	}
}
