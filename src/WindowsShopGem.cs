/*
 * Registers itself with InAppController on Awake and, on a successful purchase, adds the matching
 * pack's gems to GameManager.gem; any other ID changes nothing.
 */
using UnityEngine;

public class WindowsShopGem : MonoBehaviour {

	void Awake () {
		InAppController.scriptShopGem = this;
	}

	public void BuySuccess (string inAppID) {
		switch (inAppID) {
			case InAppController.item_20gem: GameManager.instance().gem += 20; break;
			case InAppController.item_55gem: GameManager.instance().gem += 55; break;
			case InAppController.item_125gem: GameManager.instance().gem += 125; break;
			case InAppController.item_300gem: GameManager.instance().gem += 300; break;
			case InAppController.item_500gem: GameManager.instance().gem += 500; break;
		}
	}
}
