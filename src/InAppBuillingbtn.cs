/*
 * Forwards a click to InApp's purchase handler, passing this GameObject's name.
 */
using UnityEngine;

public class InAppBuillingbtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	  void OnClick () 
    { 
      SingleToneBase<InApp>.Instance.SuccsesPurchase(gameObject.name);
    }

   
}
