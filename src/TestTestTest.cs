using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RENLAVO;

public class TestTestTest : MonoBehaviour
{
    private Vector3 point;
    private float timer;
    void Start()
    {
        this.point = new Vector3(0, -0.5f, 0.5f);
    }

    void Update()
    {
        timer += Time.deltaTime;
        // Turns 90 degrees per second about a pivot below and ahead, so one second gives a quarter
        // turn; the frame that ends the second turns only up to it.
        this.transform.RotateAround(this.point, Vector3.right, 90 * (Time.deltaTime - Mathf.Max(0, timer - 1)));
        if (timer >= 1)
        {
            // After each quarter turn the pivot is re-anchored to the new position.
            point = this.transform.position + new Vector3(0, -0.5f, 0.5f);
            timer = 0;
        }
    }
}
