/*
 * Makes the camera follow a target inside a dead-zone box, smoothing only the horizontal motion.
 * The camera may back up at most distanceCameraCanBack from the furthest x it has reached. Awake
 * derives the box centre and half size from deltaMove, places the side walls at the screen edges
 * and sets the first back limit. LateUpdate runs only while cameraActive is set. InitalMoveCamera,
 * StopCamera and ResumeStopCamera switch that flag, and each frame's x shift is published in
 * deltaMoveMainCamera.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider2D))]
public class CameraMove : MonoBehaviour {

	[System.Serializable]
	public struct DeltaMove {
		public Vector2 deltaX;
		public Vector2 deltaY;
	}
	public DeltaMove deltaMove;
	[Range(0, 1)]
	public float smoothTime = 0.2f;
	public Vector2 limitX = new Vector2(0, float.PositiveInfinity);
	public Transform wallLeft;
	public Transform wallRight;

	private Vector3 velocity = Vector3.zero;
	private Transform targetTrans;
	private float lastPosiX;

	private Vector3 targetPosition;
	private Vector3 newPostion;
	private Vector2 center; // central of delta
	private Vector2 deltaCenter; // half delta
	public float deltaMoveMainCamera {
		set;
		get;
	}

	private bool cameraActive = false;
	private float distanceCameraCanBack;

	// Use this for initialization
	void Awake () {

		targetTrans = Scripts._tommy.gameObject.transform;
		// Half the visible width in world units; size 5 on a 1920×1080 screen gives about 8.89.
		float viewX = Camera.main.orthographicSize * Screen.width / Screen.height;

		// deltaX and deltaY hold min and max offsets. For example, deltaX (-2, 4) gives a centre
		// of 1 and a half size of 3.
		center = new Vector2 ((deltaMove.deltaX.x + deltaMove.deltaX.y) / 2, (deltaMove.deltaY.x + deltaMove.deltaY.y) / 2);
		deltaCenter = new Vector2 ((deltaMove.deltaX.y - deltaMove.deltaX.x) / 2, (deltaMove.deltaY.y - deltaMove.deltaY.x) / 2);
		// Each wall sits just outside its screen edge, overlapping the view by 0.25 units.
		wallLeft.position = new Vector3 (-viewX - wallLeft.GetComponent<BoxCollider2D>().size.x/2 + 0.25f, 0, 0);
		wallRight.position = new Vector3 (viewX + wallRight.GetComponent<BoxCollider2D>().size.x/2 - 0.25f, 0, 0);

		// Half the collider width minus its offset minus half the view width. This is how far the
		// camera may move back from its furthest point.
		distanceCameraCanBack = GetComponent<BoxCollider2D> ().size.x / 2 - GetComponent<BoxCollider2D> ().offset.x 
			- Camera.main.orthographicSize * Screen.width / Screen.height; 
		// The back limit starts at that distance behind the start position and is never below 0.
		limitX = new Vector2 (Mathf.Clamp (transform.position.x - distanceCameraCanBack, 0, float.PositiveInfinity), limitX.y);
	}
	void Start(){
		lastPosiX = transform.position.x;
		InitalMoveCamera (targetTrans);
	}
	[ContextMenu("ResetCamera")]
	public void ResetCamera(){
		// This lifts the back limit to 0 and sets the forward limit to int.MaxValue.
		limitX = new Vector2 (0, int.MaxValue);
	}

	public void InitalMoveCamera(Transform targetTrans){
		ResetCamera ();
		velocity = Vector3.zero;

		lastPosiX = transform.position.x;
		this.targetTrans = targetTrans;

		cameraActive = true;
		wallRight.gameObject.SetActive (true);
	}
	public void DeactiveMoveCamera(){
		StopCamera ();
		transform.position = new Vector3 (0, 0, -10);
	}

	public void StopCamera(){
		cameraActive = false;
		deltaMoveMainCamera = 0;
	}
	public void ResumeStopCamera(){
		cameraActive = true;
	}

	void LateUpdate(){
		if (cameraActive) {

			// Clamping the current position into a window around the target keeps the camera still
			// while the target stays inside the box. With centre 1 and half size 3, a target at
			// x=10 allows camera x from 6 to 12.
			targetPosition = new Vector3 (
				Mathf.Clamp(transform.position.x, 
			           -center.x + targetTrans.position.x - deltaCenter.x, 
				-center.x + targetTrans.position.x + deltaCenter.x),
                Mathf.Clamp(transform.position.y, 
			           -center.y + targetTrans.position.y - deltaCenter.y, 
				-center.y + targetTrans.position.y + deltaCenter.y),
			           transform.position.z);//The desired position

			// velocity carries over between frames for SmoothDamp; InitalMoveCamera sets it back
			// to zero.
			newPostion = Vector3.SmoothDamp (transform.position, targetPosition, ref velocity, smoothTime);

		
			// Only the smoothed x is applied, clamped to limitX; y and z stay unchanged.
			transform.position = new Vector3 (Mathf.Clamp (newPostion.x, limitX.x, limitX.y), transform.position.y, transform.position.z);
			if (transform.position.x > lastPosiX) {
				// When the camera moves forward, the back limit moves up behind it and can never
				// decrease.
				limitX = new Vector2 (Mathf.Clamp (transform.position.x - distanceCameraCanBack, limitX.x, float.PositiveInfinity), limitX.y);
			}

			deltaMoveMainCamera = transform.position.x - lastPosiX;
			lastPosiX = transform.position.x;
		}

	}

	void OnDrawGizmosSelected(){
		Gizmos.color = Color.yellow;
		// Draws the dead-zone rectangle at the camera's current position.
		Vector3 v1 = new Vector3 (transform.position.x + deltaMove.deltaX.x, transform.position.y + deltaMove.deltaY.y, transform.position.z);
		Vector3 v2 = new Vector3 (transform.position.x + deltaMove.deltaX.y, transform.position.y + deltaMove.deltaY.y, transform.position.z);
		Vector3 v3 = new Vector3 (transform.position.x + deltaMove.deltaX.x, transform.position.y + deltaMove.deltaY.x, transform.position.z);
		Vector3 v4 = new Vector3 (transform.position.x + deltaMove.deltaX.y, transform.position.y + deltaMove.deltaY.x, transform.position.z);
		Gizmos.DrawLine (v1, v2);
		Gizmos.DrawLine (v1, v3);
		Gizmos.DrawLine (v3, v4);
		Gizmos.DrawLine (v2, v4);
	}
}
