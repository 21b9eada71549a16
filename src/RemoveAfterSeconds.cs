/*
 * Destroys its GameObject a set number of seconds after Start, which runs as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class RemoveAfterSeconds : MonoBehaviour {

	# region Inspector Variables

	[SerializeField]
	private float seconds = 0.1f;

	# endregion


	/**
	 * Object Functions
	 */
	#region Object Functions

	System.Collections.IEnumerator Start () {
		yield return new WaitForSeconds(seconds);
		Object.Destroy(gameObject);
	}

	#endregion
}
