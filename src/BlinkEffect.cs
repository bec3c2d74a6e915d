/*
 * Makes the tk2d sprite twinkle: a coroutine started once in Start alternates its alpha between 0
 * and 1, holding each state for a random 0 to 1 second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BlinkEffect : MonoBehaviour {

	private float time;

	// Use this for initialization
	void Start () {
		StartCoroutine (blinkEffect ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator blinkEffect(){
		//キラキラを光る
		this.gameObject.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		time = Random.Range (0f, 1f);
		yield return new WaitForSeconds(time);
		this.gameObject.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		time = Random.Range (0f, 1f);
		yield return new WaitForSeconds(time);
		// Starting a fresh copy of itself repeats the hide-and-show cycle indefinitely.
		StartCoroutine (blinkEffect ());
	}
}
