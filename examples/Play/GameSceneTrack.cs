using System;
using System.Collections.Generic;
using RENLAVO;
using UnityEngine;

/// <summary>
/// The track's prefabs: the region placeholders MapRegions/Shape_* (the twelve SetMapPool pools and
/// the tutorial Shape_教程关卡), laid out with MapCube's own calls, and the turn markers
/// Trrigertag_转右 / Trrigertag_转左 / Trrigertag_转弯完成 that MapCube.Func_设置直角转弯 loads.
/// </summary>
/// <remarks>
/// Every region is a straight-ended run along +z: its middle lane starts at the region's origin and
/// ends heading +z, so the next region (placed by MapController 1.8 past this one's end cube) goes
/// on from it. The side lanes run parallel to the middle one, 5 apart (the distance the snake's
/// sideways jump covers: SnakeController casts its preview 5 to the side), and begin and end inside
/// the region, so a snake that jumped onto one has to jump back before it ends.
/// Hierarchy: region (MapRegion) / group (MapGroup) / cube (MapCube) / CubeBox (layer 12 box,
/// scale 1.8 x 0.2 x 1.8) / point, midPoint, leftPoint, rightPoint, tail, left, right, mapCubeFbx.
/// A group's start trigger (tag_轨道紧密衔接的标签) is a child of its first cube reaching back over
/// the cubes before it; its end trigger (tag_死亡标签) a child of its last cube, one cube past it.
/// </remarks>
public static partial class GameScene
{
    /// <summary>Distance between two cubes of a lane, and their size.</summary>
    const float CubeLength = 1.8f;
    /// <summary>Height of the snake's path above a cube's centre (the snake's centre line).</summary>
    const float PointHeight = 0.35f;
    /// <summary>Sideways offset of the coins' left and right points, where the tilted snake runs.</summary>
    const float SideOffset = 1.3f;
    /// <summary>Width of the joint, death and tutorial triggers: a lane's tilts, not its neighbours'.</summary>
    const float TriggerWidth = 4f;

    /// <summary>The layout of one region.</summary>
    sealed class Shape
    {
        public string Name;
        /// <summary>Cubes of the middle lane.</summary>
        public int Count;
        /// <summary>Pitch and yaw change (degrees) of middle cube i against cube i - 1.</summary>
        public Func<int, Vector2> Bend = i => Vector2.zero;
        /// <summary>Yaw before pitch (SetByFront_Pos_Rot_曲线_1), for the climbing spiral.</summary>
        public bool YawFirst;
        /// <summary>Middle cube indices where a new middle group begins.</summary>
        public int[] MidSplits = new int[0];
        /// <summary>Side lanes: lane, first middle index, end index (exclusive).</summary>
        public List<(MapRegion.LMRRoad lane, int from, int to)> Sides = new List<(MapRegion.LMRRoad, int, int)>();
        public bool NeedSpecialTreatment;
        /// <summary>Middle cubes flagged isTurnRight / isTurnLeft / isTurnOver (Trrigertag markers).</summary>
        public int[] TurnRight = new int[0], TurnLeft = new int[0], TurnOver = new int[0];
        public bool Tutorial;
    }

    /// <summary>What the builder made, for the tutorial's extras.</summary>
    sealed class Built
    {
        public MapRegion Region;
        public List<MapCube> Mid = new List<MapCube>();
        public Dictionary<MapRegion.LMRRoad, MapCube[]> Side = new Dictionary<MapRegion.LMRRoad, MapCube[]>();
    }

    static readonly string[] RegionNames =
    {
        "Shape_三条曲线_1", "Shape_三条曲线_2", "Shape_三条曲线_3",
        "Shape_三条直线_1", "Shape_三条直线_2", "Shape_三条直线_3", "Shape_三条直线_4",
        "Shape_垂直波浪", "Shape_水平向右_螺旋曲线向上", "Shape_水平波浪", "Shape_直角_1", "Shape_直角_2",
    };

    /// <summary>The three turn markers, then the thirteen regions.</summary>
    static void RegisterTrack()
    {
        TurnMarker("Trrigertag_转右", GameData.tag_转右);
        TurnMarker("Trrigertag_转左", GameData.tag_转左);
        TurnMarker("Trrigertag_转弯完成", GameData.tag_转弯完成);

        foreach (Shape shape in Shapes())
        {
            Shape s = shape;
            Build.Prefab(MapPoolManager.mMapRegionsPath + s.Name, root => BuildRegion(root, s));
        }
    }

    /// <summary>A trigger across the lane at its cube, tagged for SnakeController's turn handling.</summary>
    static void TurnMarker(string path, string tag)
    {
        Build.Prefab(path, root =>
        {
            root.tag = tag;
            root.transform.localPosition = new Vector3(0, PointHeight, 0);
            Trigger(root, new Vector3(TriggerWidth, 1, CubeLength));
        });
    }

    static BoxCollider Trigger(GameObject go, Vector3 size)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = size;
        return box;
    }

    #region shapes
    static IEnumerable<Shape> Shapes()
    {
        const MapRegion.LMRRoad L = MapRegion.LMRRoad.LEFT, R = MapRegion.LMRRoad.RIGHT;

        // Straight runs with different side lanes.
        yield return Straight("Shape_三条直线_1", 36, (L, 6, 30), (R, 6, 30));
        yield return Straight("Shape_三条直线_2", 40, (L, 5, 19), (R, 20, 35));
        yield return Straight("Shape_三条直线_3", 36, (L, 10, 30));
        Shape s4 = Straight("Shape_三条直线_4", 44, (L, 6, 21), (R, 24, 39));
        s4.MidSplits = new[] { 22 };
        yield return s4;

        // S-bends: out to one side, straight, back; the side lanes follow (each a shifted copy).
        yield return new Shape
        {
            Name = "Shape_三条曲线_1", Count = 40,
            Bend = i => new Vector2(0, Band(i, 8, 14, 3) - Band(i, 24, 30, 3)),
            Sides = { (L, 6, 34), (R, 6, 34) },
        };
        yield return new Shape
        {
            Name = "Shape_三条曲线_2", Count = 40,
            Bend = i => new Vector2(0, -Band(i, 8, 14, 3) + Band(i, 24, 30, 3)),
            Sides = { (L, 6, 34), (R, 10, 30) },
        };
        yield return new Shape
        {
            Name = "Shape_三条曲线_3", Count = 44,
            // Right 24 degrees, over to left 24, back straight.
            Bend = i => new Vector2(0, Band(i, 6, 12, 4) - Band(i, 16, 28, 4) + Band(i, 32, 38, 4)),
            Sides = { (L, 4, 40), (R, 4, 40) },
        };

        // Up and down: a steep climb (over 50 degrees: sideways jumps are not possible there), over
        // the top and down again; the side lanes only on the flat.
        yield return new Shape
        {
            Name = "Shape_垂直波浪", Count = 46, NeedSpecialTreatment = true,
            Bend = i => new Vector2(-Band(i, 12, 18, 10) + Band(i, 20, 32, 10) - Band(i, 34, 40, 10), 0),
            Sides = { (L, 3, 11), (R, 3, 11) },
        };

        // A full turn to the right while climbing, then level again.
        yield return new Shape
        {
            Name = "Shape_水平向右_螺旋曲线向上", Count = 56, YawFirst = true,
            Bend = i => new Vector2(-Band(i, 6, 8, 4) + Band(i, 46, 48, 4), Band(i, 8, 44, 10)),
        };

        // Side to side.
        yield return new Shape
        {
            Name = "Shape_水平波浪", Count = 48,
            Bend = i => new Vector2(0, Band(i, 6, 10, 5) - Band(i, 14, 22, 5) + Band(i, 26, 34, 5) - Band(i, 38, 42, 5)),
            Sides = { (L, 4, 44) },
        };

        // Right angles: a sharp turn, a straight, a sharp turn back; side lanes on the straights.
        yield return new Shape
        {
            Name = "Shape_直角_1", Count = 44,
            Bend = i => new Vector2(0, Band(i, 14, 20, 15) - Band(i, 28, 34, 15)),
            Sides = { (L, 3, 12), (R, 3, 12), (R, 36, 42) },
            TurnRight = new[] { 13 }, TurnLeft = new[] { 27 }, TurnOver = new[] { 21, 35 },
        };
        yield return new Shape
        {
            Name = "Shape_直角_2", Count = 44,
            Bend = i => new Vector2(0, -Band(i, 14, 20, 15) + Band(i, 28, 34, 15)),
            Sides = { (L, 3, 12), (R, 3, 12), (L, 36, 42) },
            TurnLeft = new[] { 13 }, TurnRight = new[] { 27 }, TurnOver = new[] { 21, 35 },
        };

        // The first-play tutorial: a middle lane with a left lane beside it, no random elements.
        yield return new Shape { Name = "Shape_教程关卡", Count = 64, Sides = { (L, 17, 46) }, Tutorial = true };
    }

    static Shape Straight(string name, int count, params (MapRegion.LMRRoad, int, int)[] sides)
    {
        Shape s = new Shape { Name = name, Count = count };
        s.Sides.AddRange(sides);
        return s;
    }

    /// <summary>step for cubes from..to-1, else 0.</summary>
    static float Band(int i, int from, int to, float step)
    {
        return i >= from && i < to ? step : 0f;
    }
    #endregion

    #region region builder
    static void BuildRegion(GameObject root, Shape s)
    {
        MapRegion region = root.AddComponent<MapRegion>();
        region.regionName = s.Name;
        region.mTrackType = TrackType.Special;
        region.mIsNeedSpecialTreatment = s.NeedSpecialTreatment;
        Built built = new Built { Region = region };

        // Middle groups, then side groups: mapGroups[0] is the start group (MapRegion.Init marks it isFirst).
        List<int> starts = new List<int> { 0 };
        starts.AddRange(s.MidSplits);
        List<MapGroup> mids = new List<MapGroup>();
        for (int k = 0; k < starts.Count; k++)
        {
            mids.Add(NewGroup(root, "Mid" + k, MapRegion.LMRRoad.MID));
        }
        List<(MapGroup group, int from, int to)> sides = new List<(MapGroup, int, int)>();
        foreach (var side in s.Sides)
        {
            string lane = side.lane == MapRegion.LMRRoad.LEFT ? "Left" : "Right";
            sides.Add((NewGroup(root, lane + side.from, side.lane), side.from, side.to));
        }

        // The middle lane, cube after cube.
        MapCube prev = null;
        List<MapCube>[] midCubes = new List<MapCube>[mids.Count];
        for (int k = 0; k < mids.Count; k++)
        {
            midCubes[k] = new List<MapCube>();
        }
        for (int i = 0; i < s.Count; i++)
        {
            int k = starts.FindLastIndex(b => b <= i);
            MapCube cube = NewCube(region, "Cube" + i);
            cube.Set_Parent_Pos(mids[k].transform, i, MapRegion.LMRRoad.MID);
            if (prev != null)
            {
                Chain(cube, prev, s, i);
            }
            midCubes[k].Add(cube);
            built.Mid.Add(cube);
            prev = cube;
        }

        // Each side lane: a copy of the middle lane's stretch, shifted 5 sideways.
        foreach (var side in sides)
        {
            MapRegion.LMRRoad lane = side.group.type;
            Vector3 shift = new Vector3(lane == MapRegion.LMRRoad.LEFT ? -2 * GameData.roadDistance : 2 * GameData.roadDistance, 0, 0);
            List<MapCube> cubes = new List<MapCube>();
            for (int i = side.from; i < side.to; i++)
            {
                MapCube cube = NewCube(region, "Cube" + i);
                cube.Set_Parent_Pos(side.group.transform, i, lane);
                if (i == side.from)
                {
                    MapCube mid = built.Mid[i];
                    cube.Set_Pos_Rot_yRotate_曲线(mid.transform.position + shift, mid.transform.rotation, mid.yRotate);
                    cube.xRotate = mid.xRotate;
                }
                else
                {
                    Chain(cube, cubes[cubes.Count - 1], s, i);
                }
                cubes.Add(cube);
            }
            built.Side[lane] = cubes.ToArray();
            FillGroup(side.group, cubes, s.Tutorial);
        }
        for (int k = 0; k < mids.Count; k++)
        {
            FillGroup(mids[k], midCubes[k], s.Tutorial);
            if (k > 0)
            {
                mids[k - 1].forward = mids[k];
            }
        }

        // Neighbours for the sideways jumps: groups beside each other somewhere along their length.
        foreach (var side in sides)
        {
            for (int k = 0; k < mids.Count; k++)
            {
                int midFrom = starts[k], midTo = k + 1 < starts.Count ? starts[k + 1] : s.Count;
                if (side.from >= midTo || side.to <= midFrom)
                {
                    continue;
                }
                if (side.group.type == MapRegion.LMRRoad.LEFT)
                {
                    mids[k].leftList.Add(side.group);
                    side.group.rightList.Add(mids[k]);
                }
                else
                {
                    mids[k].rightList.Add(side.group);
                    side.group.leftList.Add(mids[k]);
                }
            }
        }

        List<MapGroup> all = new List<MapGroup>(mids);
        foreach (var side in sides)
        {
            all.Add(side.group);
        }
        // MapGroup.Start copies these from the region; set here too, since SnakeController may ask
        // its first group before that group's Start has run.
        foreach (MapGroup g in all)
        {
            Build.Set(g, "mTrackType", region.mTrackType);
            Build.Set(g, "mIsNeedSpecialTreatment", region.mIsNeedSpecialTreatment);
        }
        foreach (var side in sides)
        {
            (side.group.type == MapRegion.LMRRoad.LEFT ? region.leftList : region.rightList).Add(side.group);
        }
        for (int g = 0; g < all.Count; g++)
        {
            all[g].index = g;
        }
        region.midList.AddRange(mids);
        region.mapGroups = all.ToArray();
        region.startGroup = mids[0];
        region.endGroup = mids[mids.Count - 1];

        // Turn markers, through MapCube's own call.
        foreach (int i in s.TurnRight) { built.Mid[i].isTurnRight = true; built.Mid[i].Func_设置直角转弯(); }
        foreach (int i in s.TurnLeft) { built.Mid[i].isTurnLeft = true; built.Mid[i].Func_设置直角转弯(); }
        foreach (int i in s.TurnOver) { built.Mid[i].isTurnOver = true; built.Mid[i].Func_设置直角转弯(); }

        if (s.Tutorial)
        {
            TutorialExtras(built);
        }
    }

    /// <summary>Places cube i after front with the shape's bend, as the shape's builder call.</summary>
    static void Chain(MapCube cube, MapCube front, Shape s, int i)
    {
        Vector2 bend = s.Bend(i);
        if (s.YawFirst)
        {
            cube.SetByFront_Pos_Rot_曲线_1(front, bend.x, bend.y);
        }
        else
        {
            cube.SetByFront_Pos_Rot_曲线(front, bend.x, bend.y);
        }
    }

    /// <summary>A lane group; side groups sit 2.5 out, so Set_Parent_Pos puts their cubes 5 out.</summary>
    static MapGroup NewGroup(GameObject region, string name, MapRegion.LMRRoad type)
    {
        float x = type == MapRegion.LMRRoad.LEFT ? -GameData.roadDistance : type == MapRegion.LMRRoad.RIGHT ? GameData.roadDistance : 0;
        MapGroup group = Build.Obj(name, region, x).AddComponent<MapGroup>();
        group.leftList = new List<MapGroup>();
        group.rightList = new List<MapGroup>();
        group.InitGroup(type);
        return group;
    }

    /// <summary>Cube array, path points, ends and the two joint triggers of a group.</summary>
    static void FillGroup(MapGroup group, List<MapCube> cubes, bool tutorial)
    {
        group.arr = cubes.ToArray();
        group.pointArr = cubes.ConvertAll(c => c.point).ToArray();
        group.isTutor = tutorial;
        Transform regionT = group.transform.parent;
        group.startPos = regionT.InverseTransformPoint(cubes[0].transform.position);
        group.endPos = regionT.InverseTransformPoint(cubes[cubes.Count - 1].transform.position);

        // Start: met while the snake is still on the cubes before, so the path goes on without a stop;
        // it ends before the first cube's centre, where a revived snake is put back on the group.
        const float reach = 2.5f * CubeLength, gap = 0.25f * CubeLength;
        GameObject start = Build.Obj("PositionStartTrigger", cubes[0].gameObject, 0, PointHeight, -(reach + gap) / 2);
        start.tag = GameData.tag_轨道紧密衔接的标签;
        Trigger(start, new Vector3(TriggerWidth, 1, reach - gap));
        // End: one cube past the last one, where a snake that ran out of path falls.
        GameObject end = Build.Obj("PositionEndTrigger", cubes[cubes.Count - 1].gameObject, 0, PointHeight, CubeLength);
        end.tag = GameData.tag_死亡标签;
        Trigger(end, new Vector3(TriggerWidth, 1, CubeLength));
        Build.Set(group, "mPositionStartTrigger", start);
        Build.Set(group, "mPositionEndTrigger", end);
    }

    /// <summary>One cube: MapCube over CubeBox (the layer-12 box the jump preview lands on) and its points.</summary>
    static MapCube NewCube(MapRegion region, string name)
    {
        GameObject go = Build.Obj(name);
        MapCube cube = go.AddComponent<MapCube>();
        GameObject box = Build.Obj("CubeBox", go);
        box.layer = 12;
        box.transform.localScale = new Vector3(CubeLength, GameData.mapCubeHigh, CubeLength);
        box.AddComponent<BoxCollider>();
        // Children in the box's units (its scale is 1.8 x 0.2 x 1.8).
        float y = PointHeight / GameData.mapCubeHigh, side = SideOffset / CubeLength;
        GameObject fbx = Build.Obj("mapCubeFbx", box);
        fbx.AddComponent<MeshRenderer>().sharedMaterial = sCubeMaterial;
        Build.Obj("tail", box, 0, 0, 1);
        Build.Obj("left", box, -0.5f, 0, 0);
        Build.Obj("right", box, 0.5f, 0, 0);
        Build.Obj("point", box, 0, y, 0);
        Build.Obj("midPoint", box, 0, y, 0);
        Build.Obj("leftPoint", box, -side, y, 0);
        Build.Obj("rightPoint", box, side, y, 0);
        cube.eInit(region);
        cube.SetCubeScale(1);
        return cube;
    }
    #endregion

    #region tutorial
    /// <summary>
    /// The tutorial's flags and prompts. Middle lane: swipe-up prompt, the black block to jump, the
    /// ring on the jump; swipe-left prompt onto the left lane. Left lane: coins on the left, the
    /// left-tilt done mark, coins on the right, the right-tilt done mark, swipe-right prompt back.
    /// Middle lane again: guide finished.
    /// </summary>
    static void TutorialExtras(Built b)
    {
        MapCube[] left = b.Side[MapRegion.LMRRoad.LEFT];
        int leftFrom = 17;

        Prompt(b.Mid[10], GameData.tag_向上划, -0.15f);
        b.Mid[11].Set_放置一个障碍 = true;
        b.Mid[11].cantSet = true;
        GameObject ring = Build.Obj("PsCir", b.Mid[11].gameObject, 0, PointHeight + 1.8f, 0);
        ring.tag = GameData.tag_跳跃的圈的特效;
        Trigger(ring, new Vector3(2, 1, 0.6f));
        PsCir ps = ring.AddComponent<PsCir>();
        GameObject particles = Build.Obj("Ring", ring);
        particles.AddComponent<ParticleSystem>();
        ps.mPs = new[] { particles.GetComponent<ParticleSystem>() };

        Prompt(b.Mid[18], GameData.tag_向左划, 0);

        for (int i = 26; i <= 29; i++)
        {
            left[i - leftFrom].Set_左边放置一个金币 = true;
        }
        Prompt(left[31 - leftFrom], GameData.tag_左倾完成, 0);
        for (int i = 33; i <= 36; i++)
        {
            left[i - leftFrom].Set_右边放置一个金币 = true;
        }
        Prompt(left[38 - leftFrom], GameData.tag_右倾完成, 0);
        Prompt(left[40 - leftFrom], GameData.tag_向右划, 0);

        Prompt(b.Mid[54], GameData.tag_指引完成, 0);
    }

    /// <summary>A tutorial trigger across the lane at a cube (z: where on the cube, in cube lengths).</summary>
    static void Prompt(MapCube cube, string tag, float z)
    {
        GameObject go = Build.Obj(tag, cube.gameObject, 0, PointHeight, z * CubeLength);
        go.tag = tag;
        Trigger(go, new Vector3(TriggerWidth, 1, 0.6f));
    }
    #endregion
}
