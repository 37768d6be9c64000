/*
 * Spins an object about one local axis at a random speed chosen once in Start, and registers
 * itself with VisibleObjectsManager in Awake.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour, IVisualizable {
	
	public enum Axis {
		xAxis,
		yAxis,
		zAxis
	}
	
	public Transform objectToRotate;
	public Axis axis;
	public bool rotateLeft;

	/// <summary>
	/// The value is assigned from a Vector3, whose z is dropped, so the speed range is 1 to 300.
	/// </summary>
	public Vector2 speed = new Vector3(1f, 300f);
	float random;
	Vector3 rotator;
	
	
	public Vector2 TransformPosition {
		get {
			return transform.position;
		}
	}
	
	public void ObjectIsVisible() {
		objectToRotate.Rotate(new Vector3(	rotator.x * Time.deltaTime, 
		                                  	rotator.y * Time.deltaTime, 
		                                  	rotator.z * Time.deltaTime), Space.Self);

	}
	
	public void ObjectIsInvisilbe() {
        enabled = false;
	}

	void Awake() {
		VisibleObjectsManager.iVisualizable.Add(this);
		
		if (objectToRotate == null) {
			objectToRotate = transform;
		}
	}
	
	void Start() {
		// A pick of 150 on yAxis, for example, gives a rotator of (0, 150, 0), or (0, -150, 0)
		// with rotateLeft; ObjectIsVisible scales it by deltaTime, so it is a rate per second.
		random = Random.Range(speed.x, speed.y);
		float xValue = 0, yValue = 0, zValue = 0;

		switch(axis) {
		case Axis.xAxis:
			xValue = random;
			break;
		case Axis.yAxis:
			yValue = random;
			break;
		case Axis.zAxis:
			zValue = random;
			break;
		default:
			break;
		}
				
		rotator = new Vector3(xValue, yValue, zValue);
		if (rotateLeft) {
			rotator *= -1;
		}
	}
}
