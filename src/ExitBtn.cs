using UnityEngine;

public class ExitBtn : MonoBehaviour {
	public GameObject Obj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Hides all four dialog buttons, so the next dialog shows only those its opener activates.
	/// </summary>
	void OnClick()
	{
		Obj.SetActive(false);
		SingleToneBase<MenuManager>.Instance.DialogBtn[0].SetActive(false);
		SingleToneBase<MenuManager>.Instance.DialogBtn[1].SetActive(false);
		SingleToneBase<MenuManager>.Instance.DialogBtn[2].SetActive(false);
		SingleToneBase<MenuManager>.Instance.DialogBtn[3].SetActive(false);
	}
}
