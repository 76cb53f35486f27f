/*
 * Waits three seconds after start, then fades this object out over three seconds.
 */
using System.Collections;
using UnityEngine;

public class HelpersLvl3_6 : MonoBehaviour {

	void Start () {
		StartCoroutine(onAdvice1());
	}

	private IEnumerator onAdvice1() {
		yield return new WaitForSeconds (3f);
		iTween.FadeTo (gameObject, 0f, 3f);
	}
}
