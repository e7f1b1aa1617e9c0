/*
 * Lays out one tilted piece of a chained track. Each piece takes the previous piece's end as its
 * start and picks a tilt about the X axis. It puts its end 1.5 units away along that tilt, sits at
 * the midpoint, and rotates its child Cube to match. The climbing methods read and flip the shared
 * chang_dir flag on the TestCreatMap. Pieces must therefore be given that map first and be built
 * in order, front first. Set_Start_End_XRotate works the other way, recovering tilt and ends from
 * a piece already placed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RENLAVO;
public class TestCube : MonoBehaviour
{
    public float xRotate;
    public Vector3 start;
    public Vector3 end;
    public Transform Cube;
    public TestCreatMap testCreatMap;
    public GameObject prefab_flag;
    /// <summary>
    /// Length of one piece; end lies this far from start along the tilt.
    /// </summary>
    float length =1.5f;
    public void SetTestCreatMap(TestCreatMap _testCreatMap) {
        this.testCreatMap = _testCreatMap;
    }
    void Awake(){
        
        // Cube is the part the placement methods rotate; transform.Find gives null if no direct
        // child has this name.
        this.Cube = this.transform.Find("Cube");
    }
    // Start is called before the first frame update
    void Start()
    {

    }
    #region  测试用方法
    /// <summary>
    /// Fixed-input check in the XY plane: start (2,2,0) at -30 degrees gives opposite 0.75 and
    /// adjacent about 1.30, so end is about (3.30, 2.75, 0).
    /// </summary>
    public void GetEndPosition()
    {
        this.start = new Vector3(2,2,0);
        xRotate = -30;

        float oppenet = Mathf.Sin(Mathf.Deg2Rad * Mathf.Abs(this.xRotate)) * this.length;
        float adjacent = Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(this.xRotate)) * this.length;

        if (this.xRotate<0)
        {
            this.end = this.start + new Vector3(adjacent, oppenet, 0);
        }
        else if(this.xRotate!=0)
        {
            this.end = this.start + new Vector3(adjacent, -oppenet, 0);
        }

        this.transform.position = (this.end + this.start) * 0.5f;
        this.transform.rotation = Quaternion.Euler(new Vector3(xRotate, 0, 0));
    }
    #endregion

    /// <summary>
    /// While chang_dir is false the tilt drops by up to 5 degrees per piece until clamped at -45,
    /// which flips the shared flag; then it rises by up to 5 until clamped at 45 and flips it back.
    /// </summary>
    public void GetEndPosition_向上(TestCube front) {
        start = front.end;
        if (!testCreatMap.chang_dir)
        {
            this.xRotate = front.xRotate - UnityEngine.Random.Range(0f,5f);
            if (this.xRotate <  -45)
            {
                this.xRotate = -45;
                this.testCreatMap.chang_dir = true;
            }
        }else {
            this.xRotate = front.xRotate + UnityEngine.Random.Range(0f, 5f);

            if (this.xRotate > 45 )
            {
                this.xRotate = 45;
                this.testCreatMap.chang_dir = false;
            }
        }

        float height = Mathf.Sin(Mathf.Deg2Rad * Mathf.Abs(this.xRotate)) * this.length;
        float adjacent = Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(this.xRotate)) * this.length;


        // Negative tilt climbs: -13 degrees gives end = start + (0, 0.34, 1.46); a positive tilt
        // descends by the same amounts.
        if (this.xRotate < 0)
        {
            this.end = this.start + new Vector3(0, height, adjacent);
        }
        else if (this.xRotate != 0)
        {
            this.end = this.start + new Vector3(0, -height, adjacent);
        }

        this.transform.position = (this.end + this.start) * 0.5f ;
        this.Cube.rotation = Quaternion.Euler(new Vector3(xRotate, 0, 0));
    }  

    /// <summary>
    /// Like the method above but with caller-given steps, and the way back toward level stops at 0
    /// without clearing chang_dir. A front tilted above 0 ends the run with a log. For example,
    /// front -40 with up 10 clamps to -45 and sets the flag; the next call with down 10 gives -35.
    /// </summary>
    public void GetEndPosition_向上到0(TestCube front , float up ,float down)
    {
        if (front.xRotate >0) {
            RENLAVO.DDLog.Log("结束");
            return;
        }
        start = front.end;
        if (!testCreatMap.chang_dir)
        {
            this.xRotate = front.xRotate - up;
            if (this.xRotate < -45)
            {
                this.xRotate = -45;
                this.testCreatMap.chang_dir = true;
            }
        }
        else
        {
            this.xRotate = front.xRotate + down;

            if (this.xRotate >= 0)
            {
                this.xRotate = 0; ;
            }
        }

        float height = Mathf.Sin(Mathf.Deg2Rad * Mathf.Abs(this.xRotate)) * this.length;
        float adjacent = Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(this.xRotate)) * this.length;


        if (this.xRotate <= 0)
        {
            this.end = this.start + new Vector3(0, height, adjacent);
        }   
        this.transform.position = (this.end + this.start) * 0.5f ;
        this.Cube.rotation = Quaternion.Euler(new Vector3(xRotate, 0, 0));
    }

    /// <summary>
    /// Only when front already tilts downward (positive) is the tilt raised by up to 5 degrees,
    /// capped at 45; otherwise xRotate keeps the value it held.
    /// </summary>
    public void GetEndPosition_向下(TestCube front)
    {
        start = front.end;
        
        if (front.xRotate > 0)
        {
            this.xRotate = front.xRotate + UnityEngine.Random.Range(0f, 5f);

            if (this.xRotate > 45)
            {
                this.xRotate = 45;
            }
        }

        float height = Mathf.Sin(Mathf.Deg2Rad * Mathf.Abs(this.xRotate)) * this.length;
        float adjacent = Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(this.xRotate)) * this.length;


        if (this.xRotate < 0)
        {
            this.end = this.start + new Vector3(0, height, adjacent);
        }
        else if (this.xRotate != 0)
        {
            this.end = this.start + new Vector3(0, -height, adjacent);
        }

        this.transform.position = (this.end + this.start) * 0.5f ;
        
        this.Cube.rotation = Quaternion.Euler(new Vector3(xRotate, 0, 0));
    }

    /// <summary>
    /// The map becomes the holder of the shared direction flag; Set_Start_End_XRotate can then
    /// derive the ends from the world rotation given to Cube here.
    /// </summary>
    public void Set_Parent_Pos_Rot(TestCreatMap _parent ,Vector3 _pos ,Vector3 _rot) {

        testCreatMap = _parent;
        this.transform.parent = _parent.transform;
        this.transform.localPosition = _pos;
        Cube.rotation =  Quaternion.Euler(_rot);

    }

    public void Set_Start_End_XRotate() {
        this.xRotate = Cube.rotation.eulerAngles.x;
        // eulerAngles reports 0 to 360, so 330 becomes -30, matching the sign convention of the
        // placement methods.
        if (this.Cube.rotation.eulerAngles.x > 180) {
            this.xRotate = this.Cube.rotation.eulerAngles.x - 360;
        }

        // Half-length offsets to each end: at -30 degrees height is 0.375 and adjacent about 0.65,
        // so start sits below and behind the centre and end above and ahead.
        float height = Mathf.Sin(Mathf.Deg2Rad * -this.xRotate) * this.length*0.5f;
        float adjacent = Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(this.xRotate)) * this.length*0.5f;

        start = this.transform.position + new Vector3(0, -height, - adjacent);
        end = this.transform.position + new Vector3(0, height,  adjacent);


    }

    /// <summary>
    /// Marks start and end with small spheres in the Scene view.
    /// </summary>
    private void OnDrawGizmos() {
        Gizmos.DrawSphere(this.start, 0.05f);
        Gizmos.DrawSphere(this.end, 0.05f);
    }
}
