/*
 * Moves an object every frame according to its what string. For "c" and "b" it drifts left at a
 * random speed until local x reaches -700. For "power" it rises at a fixed speed until it is 0.8
 * units from the player. In both cases it is then destroyed, and any other value leaves speed at
 * zero.
 */
using UnityEngine;

public class FlyMove : MonoBehaviour {

    public string what;
    float speed;
	// Use this for initialization
	void Start () {
        if (what == "c")
        {
            speed = Random.Range(0.05f, 0.1f);
        }
        else if (what == "b")
        {
            speed = Random.Range(0.1f, 1f);
        }
        else if (what == "power")
        {
            speed = 1f;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (what == "power")
        {
            transform.Translate(Vector3.up * speed * Time.smoothDeltaTime);

            if (Vector2.Distance(transform.position,SingleToneBase<GameManager>.Instance.Player.transform.position) >= .8f)
            {
                Destroy(gameObject);
            }
            
        }
        else
        {
            transform.Translate(Vector3.left * speed * Time.smoothDeltaTime);
            if (transform.localPosition.x <=-700)
            {
                Destroy(gameObject);
            }
        }
	}
}
