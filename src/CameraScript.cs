/*
 * Fixes the view to a centred 9:16 area on any screen and follows the player vertically, easing
 * upward once the player climbs past a set height.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{

	private float playerHeight;
	public float raiseCameraMinHeight;
	public float baseHeight;
	public float baseWidth;
	private float targetHeight;
	public float raiseSpeed = 5f;
	private Vector3 CameraPosition;
	public Transform player;	
	public float xOffset;
	private Animator anim;

	void OnEnable ()
	{
		anim = GetComponent<Animator>();

		Screen.orientation = ScreenOrientation.Portrait;
		//iOS screen is 1136 x 640
		float cameraAR = (9f / 16f);
		// On a 1080x2340 screen, windowAR is 0.4615 / 0.5625 = 0.82, giving bars at top and bottom
		// (height 0.82, y 0.09). On 1536x2048 it is 1.33, giving side bars (width 0.75, x 0.125).
		float windowAR = ((float)Screen.width / (float)Screen.height) / cameraAR;
		Camera cam = GetComponent<Camera>();
		Rect rt;
		if(windowAR < 1.0f){
			rt = cam.rect;
			rt.width = 1f;
			rt.height = windowAR;
			rt.x = 0;
			rt.y = (1f - windowAR) / 2f;
			cam.rect = rt;
		}else{
			float scalewidth = 1f/windowAR;
			rt = cam.rect;
			rt.width = scalewidth;
			rt.height = 1f;
			rt.x = (1f - scalewidth) / 2f;
			rt.y = 0f;
			cam.rect = rt;
		}
	}

	void LateUpdate(){
		//TARGET HEIGHT TO CAMERASHIFT = 11,11 INITIAL PLAYER HEIGHT //
		// Follow the target on y-axis with vertical offset //

		CameraPosition = transform.position;
		CameraPosition.y =  player.position.y + baseHeight;
		CameraPosition.z = -1f;
		playerHeight = player.position.y;

		// new activation
		if(playerHeight > raiseCameraMinHeight){
			targetHeight = playerHeight - raiseCameraMinHeight;
			CameraPosition.y = Mathf.Lerp(transform.position.y, baseHeight + targetHeight, Time.deltaTime * raiseSpeed);
			transform.position = CameraPosition;
		}else{
			CameraPosition.y = Mathf.Lerp(transform.position.y, baseHeight, Time.deltaTime * raiseSpeed);
			transform.position = CameraPosition;
		}
	}
}
