using UnityEngine;

public class RotationScript : MonoBehaviour 
{
	public LayerMask _layer;
	private float mfWidthRatio; 
	private float mfHeightRatio;
	
	void Start () 
	{
		mfWidthRatio = Screen.width/1024.0f; 
		mfHeightRatio = Screen.height/768.0f;
		transform.position = new Vector3(-0.01f * mfWidthRatio, -1.69f*mfHeightRatio,1);
		transform.localScale = new Vector3(1.8f*mfHeightRatio,1.8f*mfHeightRatio,1);
		RotateRing();
	}
	private void RotateRing()
	{
		transform.gameObject.layer = 10;
		GameObject tempObj = new GameObject();
		tempObj.name = "mywheelcamera";
        tempObj.AddComponent<Camera>();
        tempObj.GetComponent<Camera>().cullingMask = _layer;
        tempObj.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        tempObj.GetComponent<Camera>().orthographic  = true;
        tempObj.transform.position = new  Vector3(0, 0, -10);
        tempObj.GetComponent<Camera>().orthographicSize = Screen.height/200.0f;
		Animations.Rotate(transform.gameObject,new Vector3(0,0,0),new Vector3(0,0,360),2.8f,0.1f,_EaseType.linear,-1,false);
	}
}
