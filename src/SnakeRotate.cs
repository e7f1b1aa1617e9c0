using UnityEngine;

public class SnakeRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns three degrees a frame about X, so the spin rate depends on frame rate.
        transform.Rotate(new Vector3(3, 0, 0));
    }
}
