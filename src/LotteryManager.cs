/*
 * Runs a lottery draw whose result is kept in the saved player state. OpenLottery shows the panel
 * and resumes any unclaimed result through OnBlack. OnBlack reuses the saved number or spends a
 * ticket to roll a new one, then picks the prize band and sprite and turns the sprites under Black
 * opaque black. Sendobj pays out, clears the saved result and saves. While LotteryOpen is true,
 * from a draw until Sendobj, CloseLottery and OnBlack only show a prompt.
 */
using UnityEngine;

public class LotteryManager : SingleToneBase<LotteryManager> {
	
	public GameObject Lottery;
	public GameObject Black;
	public bool LotteryOpen;
	public Camera ca;
	public GameObject MousePoint;
	public int blacknum;

	public int WinNum;
	public int Coin;
	public int Jelly;
	public UISprite sprite;

	public UILabel result;
	public UILabel ticket;

	public GameObject Exlabel;
	public GameObject Effect;
	public UIAtlas[] atlas;

	private string[] image = new string[] {"Coin1", "Coin2", "Coin3",
											"Jelly1", "Jelly2", "Jelly3"};

	
	void Start () {
		// LotteryOpen is cleared first so that CloseLottery takes its reset branch instead of
		// returning with the prompt.
		LotteryOpen = false;
		CloseLottery ();
	}
	
	void Update () {
		
		if(Input.touchCount>0)
		{
			RaycastHit hitInfo ;
			Vector2 tPos = Input.GetTouch(0).position ;
			// Only the first touch is read. While it moves, MousePoint follows the x and y of the
			// ray's hit point, with z kept at 0.
			Ray tRay = this.ca.ScreenPointToRay(new Vector3(tPos.x, tPos.y, 0));
			//광선을 쏴서 무언가와 충돌하였을 때
			if( Physics.Raycast( tRay, out hitInfo, float.PositiveInfinity ) )
			{
				switch( Input.GetTouch(0).phase )
				{
					//이 터치가 첫 번째 터치일때
					case TouchPhase.Began:      break;
					//터치후 움직일 때 한번 호출
					case TouchPhase.Moved:      MousePoint.transform.position = new Vector3(hitInfo.point.x, hitInfo.point.y, 0); break;
					//손을 떼었을때 한번 호출
					case TouchPhase.Ended:      break;
				}
				
			}
		}
	}

	public void OpenLottery()
	{
		Effect.SetActive (false);
		Lottery.SetActive (true);
		ticket.text = "x " + SingleToneBase<GameManager>.Instance.player_ST.LotteryTicket.ToString();

		// A nonzero LotteryNum is a result that was drawn but not claimed, so opening the panel
		// resumes it.
		if(SingleToneBase<GameManager>.Instance.player_ST.LotteryNum != 0 )
		{
			OnBlack ();
		}
	}

	public void CloseLottery () {
		if (LotteryOpen) { 
			result.text = "복권을 완료해주세요"; 
			return; 
		} 
		else {
			result.text = string.Empty;
			sprite.spriteName = string.Empty;

			for (int i = 0; i < Black.transform.childCount; i++) {
				for (int j = 0; j < Black.transform.GetChild (i).childCount; j++) {
					// Sets every grandchild sprite of Black to black with alpha 1 of 255, while
					// OnBlack sets the same sprites to alpha 255.
					Black.transform.GetChild(i).GetChild(j).gameObject.GetComponent<UISprite>().color =
						new Color32(0,0,0,1);
				}
			}
			Lottery.SetActive (false);
			Exlabel.SetActive (false);
			Effect.SetActive (false);
		}
	}

	public void OnBlack() {
		if (LotteryOpen) { 
			result.text = "복권을 완료해주세요"; 
			Effect.SetActive (false);
			Exlabel.SetActive(true);
		}
		else if(SingleToneBase<GameManager>.Instance.player_ST.LotteryTicket > 0 || SingleToneBase<GameManager>.Instance.player_ST.LotteryNum != 0)
		{
			// A new draw costs a ticket, but a saved LotteryNum resumes without spending one.
			Effect.SetActive (false);
			Exlabel.SetActive(true);
			LotteryOpen = true;
			result.text = string.Empty;
			if(SingleToneBase<GameManager>.Instance.player_ST.LotteryNum != 0)
			{
				WinNum = SingleToneBase<GameManager>.Instance.player_ST.LotteryNum;
			}
			else
			{
				SingleToneBase<GameManager>.Instance.player_ST.LotteryTicket--;
				ticket.text = "x " + SingleToneBase<GameManager>.Instance.player_ST.LotteryTicket.ToString();
				// WinNum is 1 to 100 inclusive; the bands below split it as 34 coin, 35 jelly, 10
				// coin, 10 jelly, 4 coin, 5 jelly, then 99 and 100 on their own.
				WinNum = Random.Range(1,101);
				int costume = Random.Range(0,28);
				// The number and the costume index (0 to 27) are saved at once, so OpenLottery can
				// resume them until Sendobj clears them.
				SingleToneBase<GameManager>.Instance.player_ST.LotteryNum = WinNum;
				SingleToneBase<GameManager>.Instance.player_ST.LotteryCostume = costume;
				SingleToneBase<GameManager>.Instance.Save();
			}

			// Only the band and costume are saved. The Coin and Jelly amounts are rolled again on
			// every call, including a resumed draw.
			sprite.atlas = atlas [0];
			if (WinNum > 0 && WinNum < 35) {
				// Coin bands use a stage scale that is truncated to int and tripled. At stage 10,
				// 1.5 × 1.1 = 1.65 truncates to 1, giving 3, and Random.Range(180, 220) then
				// yields 540 to 657.
				Coin = (int)((1 + SingleToneBase<GameManager>.Instance.player_ST.stage * 0.05f) 
				             * (SingleToneBase<GameManager>.Instance.player_ST.stage * 0.01f + 1))*3;
				Coin *= Random.Range (180, 220);

				sprite.spriteName = image [0];
			}
			else if (WinNum >= 35 && WinNum < 70) {
				Jelly = Random.Range (8, 12);

				sprite.spriteName = image [3];
			}
			else if (WinNum >= 70 && WinNum < 80) {
				Coin = (int)((1 + SingleToneBase<GameManager>.Instance.player_ST.stage * 0.05f) 
				             * (SingleToneBase<GameManager>.Instance.player_ST.stage * 0.01f + 1))*3;
				Coin *= Random.Range (450, 550);

				sprite.spriteName = image [1];
			}
			else if (WinNum >= 80 && WinNum < 90) {
				Jelly = Random.Range (25, 35);

				sprite.spriteName = image [4];
			}
			else if (WinNum >= 90 && WinNum < 94) {
				Coin = (int)((1 + SingleToneBase<GameManager>.Instance.player_ST.stage * 0.05f) 
				             * (SingleToneBase<GameManager>.Instance.player_ST.stage * 0.01f + 1))*3;
				Coin *= Random.Range (900, 1100);

				sprite.spriteName = image [2];
			}
			else if (WinNum >= 94 && WinNum < 99)
			{
				Jelly = Random.Range(130,170);

				sprite.spriteName = image [5];
			}
			else if (WinNum == 99)
			{
				Jelly = Random.Range(230,270);

				sprite.spriteName = image [5];
			}
			else if (WinNum == 100)
			{
				// Number 100 shows the saved costume from atlas[1], with the sprite named by the
				// costume index.
				sprite.atlas = atlas [1];

				sprite.spriteName = SingleToneBase<GameManager>.Instance.player_ST.LotteryCostume.ToString ();
			}
			sprite.MakePixelPerfect();

			blacknum = 0;
			
			for (int i = 0; i < Black.transform.childCount; i++) {
				for (int j = 0; j < Black.transform.GetChild (i).childCount; j++) {
					Black.transform.GetChild(i).GetChild(j).gameObject.GetComponent<UISprite>().color =
						new Color32(0,0,0,255);
				}
			}
		}
		SingleToneBase<GameManager>.Instance.Save();
	}

	public void Sendobj()
	{
		Exlabel.SetActive (false);
		Effect.SetActive (true);
		SingleToneBase<LotteryManager>.Instance.LotteryOpen = false;
		// A draw of 100 gives the costume, with a random 1 to 7 passed to GetCostume and
		// HiddenText. Otherwise a Jelly of 0 marks a coin band, which relies on the reset below
		// leaving the unused amount at 0.
		if (WinNum == 100) {
			int num = Random.Range(1,8);
			SingleToneBase<ItemMananger>.Instance.GetCostume(SingleToneBase<GameManager>.Instance.
			                                                 player_ST.LotteryCostume, num , 5);

			result.text = SingleToneBase<ItemMananger>.Instance.HiddenText(num) + " +5%";
			
		}
		else if(Jelly ==0)
		{
			SingleToneBase<GameManager>.Instance.player_ST.Coin += Coin;
			
			result.text = Coin.ToString();
		}
		else
		{
			SingleToneBase<GameManager>.Instance.player_ST.Jelly += Jelly;
			
			result.text = Jelly.ToString();
		}

		Coin = 0;
		Jelly = 0;
		// Clearing LotteryNum ends the resumable state, so the next OpenLottery does not call
		// OnBlack.
		SingleToneBase<GameManager>.Instance.player_ST.LotteryNum = 0;
		SingleToneBase<GameManager>.Instance.player_ST.LotteryCostume = 0;
		SingleToneBase<GameManager>.Instance.Save ();
	}
}
