using UnityEngine;

public class testtesttesttes : MonoBehaviour
{
    float playerSpeed = 5.0f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * playerSpeed * Time.deltaTime);
        // Pins the height to 0.6 after moving so the object never drifts vertically.
        this.transform.position = new Vector3(this.transform.position.x,0.6f, this.transform.position.z);
    }
}
