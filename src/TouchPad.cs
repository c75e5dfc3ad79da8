/*
 * Handles taps on the play area. On touch input, each new touch that raycasts onto the collider
 * named TouchPad sets touchDeley. If the player is in the attack state it calls OnAttack, and it
 * always spawns a TouchAni effect at the hit point under the NGUI root. OnClick does the same for
 * mouse clicks, using the mouse position in world space.
 */
using UnityEngine;

public class TouchPad : MonoBehaviour {
	public	GameObject	TouchAni;
	public	Player		player;
	UISprite		num;
	private	Vector3		MousePosition;
	public	Camera		ca;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if( Input.touchCount > 0 )
		{
			Touch[] touches = Input.touches;
			for( int i = 0; i < touches.Length; i++ )
			{
				Ray ray = ca.ScreenPointToRay (touches[i].position);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, float.PositiveInfinity)) {
					// touchDeley is set below on a hit, so while it stays set, later touches are
					// skipped, including other touches in the same frame.
					if (Input.GetTouch(i).phase == TouchPhase.Began && !SingleToneBase<GameManager>.Instance.touchDeley) {
						if( hit.collider.name == "TouchPad" ){
							SingleToneBase<GameManager>.Instance.touchDeley = true;
							player = SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>();
							if( player.PS == PlayerState.attack){
								player.OnAttack(true);
							}
							// MousePosition is only updated by OnClick, so the position is set
							// again from hit.point after parenting.
							GameObject Ani = (GameObject)Instantiate( TouchAni, MousePosition, Quaternion.identity );
							Ani.transform.parent = SingleToneBase<GameManager>.Instance.NguiRoot.transform;
							Ani.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
							Ani.transform.position = hit.point;
						}
					}
				}
			}
		}
	}
	void OnClick(){
			player = SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>();
			if( player.PS == PlayerState.attack){
				player.OnAttack(true);
			}
						MousePosition = ca.ScreenToWorldPoint(Input.mousePosition);	
						// z is set to zero so the effect sits on the z = 0 plane rather than at
						// the camera's depth.
						MousePosition.z = 0;
						GameObject Ani = (GameObject)Instantiate( TouchAni, MousePosition, Quaternion.identity );
						Ani.transform.parent = SingleToneBase<GameManager>.Instance.NguiRoot.transform;
						Ani.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
						Ani.transform.position = MousePosition;
	}
}
