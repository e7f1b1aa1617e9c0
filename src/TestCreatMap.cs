/*
 * Builds a chain of TestCube copies from one prefab. A root cube is set up with this map and an X
 * rotation, then each new cube, made as a child of this object, is handed its predecessor through
 * a GetEndPosition_ method. Start only runs Shape_曲线向上_1; the other filled shapes differ in root
 * rotation, cube count and which GetEndPosition_ method they call.
 */
using UnityEngine;

public class TestCreatMap : MonoBehaviour
{
    public TestCube prefab_testCube;
    public bool chang_dir = false;
    // Start is called before the first frame update
    void Start()
    {
        Shape_曲线向上_1();
    }

    void MakeMainLine() {

    }

    void Shape_轨道向上() {
        TestCube test_parent = Instantiate(prefab_testCube);
        // Root X rotation is -10 here, 10 in Shape_轨道向下 and 0 in Shape_曲线向上_1.
        test_parent.Set_Parent_Pos_Rot(this, Vector3.zero, new Vector3(-10, 0, 0));
        test_parent.Set_Start_End_XRotate();
        int count = 100;
        // The root is not stored in this array; it only feeds the first link.
        TestCube[] tests = new TestCube[count];
        for (int i = 0; i < tests.Length; i++)
        {
            TestCube test = Instantiate(prefab_testCube, transform);
            test.SetTestCreatMap(this);
            tests[i] = test;
            // Cube i takes cube i-1, so the array must be filled in ascending order, and cube 0
            // falls back to the root.
            if (i == 0)
            {
                test.GetEndPosition_向上(test_parent);
            }
            else
            {
                test.GetEndPosition_向上(tests[i - 1]);
            }
        }
    }

    void Shape_轨道向下() {
        TestCube test_parent = Instantiate(prefab_testCube);
        test_parent.Set_Parent_Pos_Rot(this, Vector3.zero, new Vector3(10, 0, 0));
        test_parent.Set_Start_End_XRotate();
        int count = 10;
        TestCube[] tests = new TestCube[count];
        for (int i = 0; i < tests.Length; i++)
        {
            TestCube test = Instantiate(prefab_testCube, transform);
            test.SetTestCreatMap(this);
            tests[i] = test;
            if (i == 0)
            {
                test.GetEndPosition_向下(test_parent);
            }
            else
            {
                test.GetEndPosition_向下(tests[i - 1]);
            }
        }
    }

    void Shape_突然向上() { 
    
    }

    void Shape_曲线向上_1() {
        TestCube test_parent = Instantiate(prefab_testCube);
        test_parent.Set_Parent_Pos_Rot(this, Vector3.zero, new Vector3(0, 0, 0));
        test_parent.Set_Start_End_XRotate();
        int count = 100;
        TestCube[] tests = new TestCube[count];
        for (int i = 0; i < tests.Length; i++)
        {
            TestCube test = Instantiate(prefab_testCube, transform);
            test.SetTestCreatMap(this);
            tests[i] = test;
            if (i == 0)
            {
                // The first link passes 1, 1, while every later link passes 1, 5 to the same
                // method.
                test.GetEndPosition_向上到0(test_parent,1,1);
            }
            else
            {
                test.GetEndPosition_向上到0(tests[i - 1], 1, 5);
            }
        }
    }
}
