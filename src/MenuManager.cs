/*
 * Opens the dialog and help windows and pages through the help sprite, whose name is the page
 * number from 1 to 12.
 */
using UnityEngine;

public class MenuManager : SingleToneBase<MenuManager> {

	public GameObject[] HelpBtn;
	public GameObject HelpWindow;
	public UISprite HelpSprite;
	public GameObject Dialogs;
	public UILabel label;
	public GameObject[] DialogBtn;
	private int HelpPage = 1;
	public GameObject TextBox;
	public UILabel TextBoxLabel;
	public UISprite Money;


	void Start () {
		
	}
	
	void Update () {
		
	}

	public void OpenDialog()
	{
		Dialogs.SetActive (true);
	}
	
	public void OpenHelpWindow()
	{
		HelpWindow.SetActive (true);
		HelpPage = 1;
		HelpSprite.spriteName = HelpPage.ToString();
		HelpBtn [0].SetActive (false);
		HelpBtn [1].SetActive (true);
	}
	
	public void HelpRightBtn()
	{
		HelpPage++;
		HelpBtn [0].SetActive (true);
		// The page stays within 1 to 12 only because each end hides the button that would go past
		// it: HelpBtn[0] at page 1 and HelpBtn[1] at page 12.
		if(HelpPage == 12)
		{
			HelpBtn[1].SetActive (false);
		}
		HelpSprite.spriteName = HelpPage.ToString();
		
	}
	
	public void HelpLeftBtn()
	{
		HelpPage--;
		HelpBtn [1].SetActive (true);
		if (HelpPage == 1) {
			HelpBtn[0].SetActive(false);
		}
		HelpSprite.spriteName = HelpPage.ToString();
	}
}
