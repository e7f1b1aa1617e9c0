/*
 * Every allTime seconds, ChangeColor makes the next colorArr entry the target, wrapping to 0 after
 * the last. Update then blends the parent camera's background and the scene fog from the previous
 * entry toward that target over allTime seconds.
 */
using UnityEngine;

public class ChangFogCameraColor : MonoBehaviour {

    float allTime = 10;
    Camera camera;
    bool changeColor;
    float timer;
    public Color[] colorArr;
    Color curColor;
    int index;
	// Use this for initialization
	void Start () {
        camera = transform.parent.GetComponent<Camera>();
        InvokeRepeating("ChangeColor", allTime, allTime);
    }
	
	// Update is called once per frame
	void Update () {
		if(!changeColor)
        {
            return;
        }
        if(timer< allTime)
        {
            timer += Time.deltaTime;
            
            // With allTime 10, five seconds into a blend it is half way. Once timer reaches
            // allTime, Update stops writing, so the colors hold.
            camera.backgroundColor = Color.Lerp(curColor, colorArr[index], timer / allTime);
            RenderSettings.fogColor= Color.Lerp(curColor, colorArr[index], timer / allTime);
        }
	}

    public void ChangeColor()
    {
        timer = 0;
        curColor = colorArr[index];
        index++;
        if(index >= colorArr.Length)
        {
            index = 0;
        }
        changeColor = true;
    }
}
