/*
 * Jitters the camera transform around the local position captured in OnEnable. ShakeStart arms a
 * 0.05 timer, and each Update offsets the camera by a random point within radius 5 until the timer
 * runs out, then snaps it back.
 */
using UnityEngine;

public class CameraShake : SingleToneBase<CameraShake> {
	public Transform camTransform;
	private Vector3 originalPos;
	private float shake = 1f;
	private float shakeAmount = 5.0f;
	private bool shaking = false;
	public float decreaseFactor = 1.0f;

	void Awake() {
		if(camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable() 
	{
		originalPos = camTransform.localPosition;
	}
	
	void Update() 
	{
		if (shaking)
		{
			if (shake > 0)
			{
				camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;					
				shake -= Time.deltaTime * decreaseFactor;
			}
			else 
			{
				shake = 0.0f;
				camTransform.localPosition = originalPos;			
				shaking = false;
			}
		}
	}
	
	public void ShakeStart()
	{
		shake = 0.05f;
		shaking = true;
	}
}
