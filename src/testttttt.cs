using UnityEngine;

public class testttttt : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Rotates about the local x axis, one quarter turn per second.
        transform.Rotate(Vector3.right, 90 * Time.deltaTime);
    }
}
