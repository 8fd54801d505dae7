/*
 * Sizes and places this object against a 1024x768 reference screen, moves it to layer 10 and
 * creates an orthographic camera that draws only `_layer` over what is already rendered. It then
 * starts a continuous Z spin of the object through `Animations.Rotate`.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour 
{
	public LayerMask _layer;
	private float mfWidthRatio; 
	private float mfHeightRatio;
	
	void Start () 
	{
		// On a 2048x1536 screen both ratios are 2, so the position becomes (-0.02, -3.38, 1) and
		// the scale becomes (3.6, 3.6, 1). The scale uses the height ratio for both axes, so the
		// ring stays round.
		mfWidthRatio = Screen.width/1024.0f; 
		mfHeightRatio = Screen.height/768.0f;
		transform.position = new Vector3(-0.01f * mfWidthRatio, -1.69f*mfHeightRatio,1);
		transform.localScale = new Vector3(1.8f*mfHeightRatio,1.8f*mfHeightRatio,1);
		RotateRing();
	}
	private void RotateRing()
	{
		transform.gameObject.layer = 10;
		GameObject wheelCamera = new GameObject();
		wheelCamera.name = "mywheelcamera";
        wheelCamera.AddComponent<Camera>();
        wheelCamera.GetComponent<Camera>().cullingMask = _layer;
        wheelCamera.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        wheelCamera.GetComponent<Camera>().orthographic  = true;
        wheelCamera.transform.position = new  Vector3(0, 0, -10);
        // The orthographic size is half the view height in world units, so a 768-pixel-high screen
        // gives 3.84.
        wheelCamera.GetComponent<Camera>().orthographicSize = Screen.height/200.0f;
		Animations.Rotate(transform.gameObject,new Vector3(0,0,0),new Vector3(0,0,360),2.8f,0.1f,_EaseType.linear,-1,false);
	}
}
