/*
 * Flips through the sprite objects, showing only one at a time and advancing every time seconds;
 * count survives disabling, so the cycle resumes where it stopped.
 */
using UnityEngine;
using System.Collections;

public class Effect : MonoBehaviour {
	public GameObject[] sprite;
	public float time;
	private int count;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable()
	{
		StartCoroutine("Delay");
	}
	IEnumerator Delay()
	{
		for(int i = 0 ; i < sprite.Length; ++i)
		{
			if(i == count)
			{
				sprite[i].SetActive(true);
			}
			else
				sprite[i].SetActive(false);
		}
		++count;
		if(count == sprite.Length)
			count = 0;
		yield return new WaitForSeconds(time);
		StartCoroutine("Delay");
	}
}
