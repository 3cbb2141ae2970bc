/*
 * Empty component; its Start and Update hooks do nothing.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	
	}
}
