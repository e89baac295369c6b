using UnityEngine;

public class GameObjectRotate : MonoBehaviour {
	public Vector3 _rotateSpeed;

	private Transform _transform;

	// Use this for initialization
	void Start () { 
		_transform = transform;
	}
	
	// Update is called once per frame
	void Update () { 
		// Scaling by frame time makes speeds degrees per second, regardless of frame rate.
		_transform.Rotate(
			_rotateSpeed.x* Time.deltaTime,
			_rotateSpeed.y* Time.deltaTime,
			_rotateSpeed.z* Time.deltaTime);
	}
}
