/*
 * Attaches a single public integer, _Index, to a GameObject.
 */
using UnityEngine;

public class Index : MonoBehaviour {
	public int _Index;
}
