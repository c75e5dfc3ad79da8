using UnityEngine;

public class Lottery : MonoBehaviour {

    public GameObject back;
    /// <summary>
    /// 0,1,2 코인 // 3,4,5 젤리
    /// </summary>
    string[] s = { "Coin1", "Coin2", "Coin3", "Jelly1", "Jelly2", "Jelly3" };
    public UISprite Image;
    int ro;
    int count;
    public bool Starts;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        {

            ro++;
            back.transform.localEulerAngles = new Vector3(0, ro, 0);
            if ((int)back.transform.localEulerAngles.y % 90 == 0 &&
 (int)back.transform.localEulerAngles.y != 0 && (int)back.transform.localEulerAngles.y != 180)
            {
                Image.spriteName = s[count++];
                if (count == 6)
                {
                    count = 0;
                }
            }
        }
    }
    public void OnStart()
    {
    }

}
