/*
 * Animates a dropped pickup. An object named exactly "Coin" just disappears after two seconds. Any
 * other object gets a random upward push, then after half a second loses gravity and homes toward
 * GameManager.CoinPos until it passes that point, where it is destroyed.
 */
using UnityEngine;
using System.Collections;

public class FlyCoin : MonoBehaviour {

    bool move; 


	// Use this for initialization
	void Start () {
        if (name != "Coin")
        {
            // Integer Random.Range excludes its upper bound, so the push is -50 to 19 sideways and
            // 100 to 199 upward.
            gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-50, 20), Random.Range(100, 200), 0));
        }
        StartCoroutine("time");
	}
	
	// Update is called once per frame
	void Update () {

        if (move)
        {
            Vector3 dir = SingleToneBase<GameManager>.Instance.CoinPos.transform.position - transform.position;
            dir.Normalize();
            transform.Translate(dir * 8 * Time.smoothDeltaTime);
            // Arrival is judged by crossing the target, being either left of it or above it, so
            // the check fits a target lying up and to the left of the pickup.
            if (transform.position.x < SingleToneBase<GameManager>.Instance.CoinPos.transform.position.x
                || transform.position.y > SingleToneBase<GameManager>.Instance.CoinPos.transform.position.y)
            {
                move = false;
                Destroy(gameObject);
            }
        }

	}

    void OnEnable()
    {
       
    }

    IEnumerator time()
    {
        if (name == "Coin")
        {
            yield return new WaitForSeconds(2f);
            Destroy(this.gameObject);
        }
        else
        {
            yield return new WaitForSeconds(.5f);
            this.GetComponent<Rigidbody>().useGravity = false;
            move = true;
        }
    }


}
