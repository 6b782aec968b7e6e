/*
 * Sets the IsOnDriver trigger on the Animator of the same object.
 */
using UnityEngine;

public class UIAnimatorControl : MonoBehaviour {
	//在炮杆上的姿势
	public void PlayOnDriver() {
		GetComponent<Animator>().SetTrigger("IsOnDriver");
	}
}
