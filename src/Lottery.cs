/*
 * Spins back around its Y axis by one degree per frame, so the speed depends on frame rate. Each
 * time the angle reaches 90 or 270 degrees, Image switches to the next of the six sprite names,
 * wrapping to the first after the last.
 */
using UnityEngine;

public class Lottery : MonoBehaviour {

    public GameObject back;
    /// <summary>
    /// 0,1,2 코인 // 3,4,5 젤리
    /// </summary>
    string[] images = { "Coin1", "Coin2", "Coin3", "Jelly1", "Jelly2", "Jelly3" };
    public UISprite Image;
    int angle;
    int count;
    public bool Starts;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        {

            angle++;
            back.transform.localEulerAngles = new Vector3(0, angle, 0);
            // Excluding 0 and 180 leaves only 90 and 270, so the sprite changes twice per turn.
            // Reading localEulerAngles back keeps the test within 0 to 360 even as angle grows
            // past 360.
            if ((int)back.transform.localEulerAngles.y % 90 == 0 &&
 (int)back.transform.localEulerAngles.y != 0 && (int)back.transform.localEulerAngles.y != 180)
            {
                Image.spriteName = images[count++];
                if (count == images.Length)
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
