/*
 * Captures the view of camera ca as a 512×256 PNG. It renders that camera into a temporary
 * RenderTexture at the end of the frame, copies the pixels into a Texture2D and then frees both
 * textures.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ScreenShot : SingleToneBase<ScreenShot> {
	public	RenderTexture	playScrShotRT;
	public	Texture2D		playScrShot;
	public	Camera			ca;
	byte[] imageByte;
	int width = 512, height = 256;

	public void OnScreenShot(){
		StartCoroutine( "saveRenderTexture" );
	}

	IEnumerator saveRenderTexture(){
		// Waits for the end of the frame so that ReadPixels runs after the frame's rendering.
		yield return new WaitForEndOfFrame();
		
		RenderTexture rdTex = new RenderTexture( width, height, 24 );
		Texture2D screenShot = new Texture2D( width, height, TextureFormat.ARGB32, false );
		
		// The camera is switched on only for this manual Render and switched off again below.
		ca.gameObject.SetActive( true );
		ca.targetTexture = rdTex;
		ca.Render();
		
		// ReadPixels reads from the active RenderTexture, so rdTex must be active here. It is
		// reset to null straight after.
		RenderTexture.active = rdTex;
		screenShot.ReadPixels( new Rect( 0, 0, width, height ), 0, 0 );
		
		RenderTexture.active = null;
		ca.targetTexture = null;
		ca.gameObject.SetActive( false );
		Destroy( rdTex );
		yield return 0;
		
		byte[] bytes = screenShot.EncodeToPNG();
		Destroy( screenShot );
		// Written to the app's data folder; each capture overwrites the file.
		File.WriteAllBytes( Application.persistentDataPath + "/capture.png", bytes );
	}
}
