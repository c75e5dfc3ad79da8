/*
 * Numbers each PassiveList entry by its array position at Start. PassiveReSet calls ReSetUp on
 * each entry in turn.
 */
using UnityEngine;

public class PassiveManager : SingleToneBase<PassiveManager> {

	public GameObject[] PassiveList;

	void Start () {
		for(int i=0 ; i<PassiveList.Length; i++)
		{
			PassiveList[i].GetComponent<PassiveList>()._Index =i;
		}
	}
	
	void Update () {
		
	}

	public void PassiveReSet()
	{
		for (int i=0; i<PassiveList.Length; i++)
		{
			PassiveList[i].GetComponent<PassiveList>().ReSetUp();
		}
	}
}
