/*
 * Waits 0.1 seconds, then loads the Title scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	IEnumerator	Start () {
		yield return new WaitForSeconds(0.1f);
		AsyncOperation async = Application.LoadLevelAsync("Title");
		yield return async;
	}
}
