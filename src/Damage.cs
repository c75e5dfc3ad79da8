/*
 * Floating damage number. Each frame it fades by 0.01 alpha, rises at UpSpeed and grows 1%, then
 * destroys itself once count reaches EndTime seconds.
 */
using UnityEngine;

public class Damage : MonoBehaviour {

	public GameObject Num;
	public int damage;
	public float count;
	public float UpSpeed;
	public UILabel label;

	public float EndTime = 2.5f;

	void Start () {
		// The spawner assigns damage right after Instantiate, before Start runs, so the text shows
		// that value.
		this.GetComponent<UILabel>().text = damage.ToString();
	}

	void Update () {

		UILabel color = this.GetComponent<UILabel>();
		color.color = new Color(color.color.r,color.color.g,color.color.b,color.color.a-0.01f);
		this.transform.Translate(Vector3.up * UpSpeed * Time.smoothDeltaTime);
		transform.localScale = transform.localScale * 1.01f;

		count += Time.smoothDeltaTime;

		if(count >= EndTime)
		{
			Destroy(this.gameObject);
		}
	}
}
