/*
 * A chase camera that, in GameStart state, sits distance units behind the target along the
 * target's smoothed yaw, at a lerped height, and looks at a point lookAtHeight above it. The
 * target is found by name on any frame it is missing, and that frame skips positioning.
 * LargerDistance and NearDisntance switch between two preset target offsets and camera spacings.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	
	public float distance = 20;
	public float height = 5;
	public float heightDamping = 2.0f;
	public float rotationSnapTime = 0.3f;

	public float lookAtHeight;
	
	public Rigidbody parentRigidbody;
	public float distanceSnapTime;
	public float distanceMultiplier;	
	
	private Vector3 lookAtVector;
	
	public float lookatbias=0;
	
	private float usedDistance;
	private float wantedRotationAngle;
	private float wantedHeight;
	private float zVelocity;
	private float currentRotationAngle;
	private float currentHeight;
	private Quaternion currentRotation;
	private Vector3 wantedPosition;
	public Transform backgroup;
	
	private float yVelocity;
	
	
	void Start () {
			
	}
	
	void LateUpdate () {
		if (GameState.m_currentState == GameState._currentState.GameStart) {
			if (target == null) {
				target = GameObject.Find ("CameraCenter(Clone)").transform;
				return;
			}
			
			lookAtVector = new Vector3 (0, lookAtHeight, 0);
			
			// Calculate the current rotation angles
			wantedHeight = target.position.y + height;
			currentHeight = transform.position.y;
			wantedRotationAngle = target.eulerAngles.y;
			currentRotationAngle = transform.eulerAngles.y;
			// SmoothDampAngle wraps at 360, so a turn from 350 to 10 degrees moves 20 degrees.
			// yVelocity carries its state between frames.
			currentRotationAngle = Mathf.SmoothDampAngle (currentRotationAngle, wantedRotationAngle, ref yVelocity, rotationSnapTime);
	
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
				
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			wantedPosition = target.position;
			wantedPosition.y = currentHeight;
			// At yaw 90 and distance 20, (0,0,-20) rotates to (-20,0,0), placing the camera 20
			// units along negative x.
			wantedPosition += Quaternion.Euler (0, currentRotationAngle, 0) * new Vector3 (0, 0, -distance);

			transform.position = wantedPosition;
	
			// Always look at the target
			transform.LookAt (target.position + lookAtVector);
		}
	}
	
	void LargerDistance(){
		target.localPosition= new Vector3(0,0,6.32f);
		distance = 20.75f;
		height = 6.9f;
	}
	
	void NearDisntance(){
		target.localPosition= new Vector3(0,2.22f,-3.5f);
		distance = 2.86f;
		height = 0.65f;
	}
}
