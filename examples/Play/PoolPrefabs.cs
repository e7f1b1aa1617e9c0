using UnityEngine;

/// <summary>
/// The prefabs GamePool loads by name (sounds, particles, pickups, obstacle pieces, the UI coin)
/// and MapPoolManager's coin, each as the plainest object its scripts work with: the script, the
/// tag and trigger collider SnakeController checks, a renderer where a colour is set, an
/// AudioSource or ParticleSystem for effects. Sizes fit the 1.8-unit track cubes.
/// </summary>
public static class PoolPrefabs
{
    public static void Register()
    {
        // Sound effects and the background music.
        Audio(GamePool.Path_按钮声音);
        Audio(GamePool.Path_吃到金币的声音);
        Audio(GamePool.Path_吃到油箱的声音);
        Audio(GamePool.Path_吃到食物的声音);
        Audio(GamePool.Path_吃到加速的buff的声音);
        Audio(GamePool.Path_撞到不可消除的的障碍的声音);
        Audio(GamePool.Path_撞到可消除的的障碍的声音);
        Audio(GamePool.Path_撞到动态障碍触发器的声音);
        Audio(GamePool.Path_没有油的警报声音);
        Audio(GamePool.Path_跳);
        Audio(GamePool.Path_背景音乐);

        // Particle effects; the debris one has a renderer that takes the broken thing's colour.
        Particle(GamePool.Path_吃到红色电池);
        Particle(GamePool.Path_绿色花火粒子);
        Particle(GamePool.Path_蛇身粒子);
        Particle(GamePool.Path_每个身体播放的粒子);
        Build.Prefab(GamePool.Path_碎块粒子, go =>
        {
            go.AddComponent<ParticleSystem>();
            go.AddComponent<MeshRenderer>().sharedMaterial = Build.Material("debris");
        });

        // Pickups: trigger spheres with the tag the snake reacts to.
        Build.Prefab(GamePool.Path_食物, go =>
        {
            Pickup(go, GameData.tag_食物, "food");
            go.AddComponent<Map_el_Food>();
        });
        Build.Prefab(GamePool.Path_绿电池, go =>
        {
            Pickup(go, GameData.tag_绿色油箱, "battery_green");
            go.AddComponent<Map_el_Baterry>();
        });
        Build.Prefab(GamePool.Path_红电池, go =>
        {
            Pickup(go, GameData.tag_红色油箱, "battery_red");
            go.AddComponent<Map_el_Baterry>();
        });
        Build.Prefab(MapPoolManager.mGoldPath, go =>
        {
            // The snake turns off the coin's SphereCollider when it eats it.
            Pickup(go, GameData.tag_金币, "gold");
            go.AddComponent<Map_el_Gold>();
        });

        // One cube of an obstacle wall: a unit cube that the wall scales to its layer size.
        Build.Prefab(GamePool.Path_静态障碍Cube, go =>
        {
            go.AddComponent<MeshRenderer>().sharedMaterial = Build.Material("obstacle_cube");
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = Vector3.one;
            go.AddComponent<Map_el_StaticObstacleCube>();
        });

        // The moving obstacle: a block that sways across the lane, then rolls down it; Move spins
        // its child "Cube".
        Build.Prefab(GamePool.Path_动态障碍, go =>
        {
            go.tag = GameData.tag_动态障碍;
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(0.6f, 0.6f, 0.6f);
            GameObject cube = Build.Obj("Cube", go);
            cube.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            cube.AddComponent<MeshRenderer>().sharedMaterial = Build.Material("move_obstacle");
            go.AddComponent<Map_el_MoveObstacle>();
        });

        // Lane-wide triggers on one track cube: the snake passing starts the moving obstacle, or
        // the drop.
        Build.Prefab(GamePool.Path_动态障碍触发器, go =>
        {
            go.tag = GameData.tag_动态障碍触发器;
            LaneTrigger(go);
            go.AddComponent<Map_el_MoveObstacleTrigger>();
        });
        Build.Prefab(GamePool.Path_掉落障碍触发器, go =>
        {
            go.tag = GameData.tag_掉落障碍触发器;
            LaneTrigger(go);
            Map_el_DropObstacleTrigger trigger = go.AddComponent<Map_el_DropObstacleTrigger>();
            trigger.colorArr = new Color[]
            {
                new Color(0.96f, 0.36f, 0.36f, 1f), new Color(1f, 0.66f, 0.2f, 1f), new Color(1f, 0.88f, 0.3f, 1f),
                new Color(0.45f, 0.85f, 0.4f, 1f), new Color(0.35f, 0.7f, 1f, 1f)
            };
            // The wall whose cubes drop; empty until cubes are put in it.
            trigger.ob = Build.Obj("ob", go).AddComponent<Map_el_StaticObstacle>();
        });

        // The UI coin that flies to the coin counter.
        Build.Prefab(GamePool.Path_ui金币, go =>
        {
            UnityEngine.UI.Image image = go.AddComponent<UnityEngine.UI.Image>();
            image.sprite = Build.Sprite("ui_gold");
            image.raycastTarget = false;
            go.AddComponent<wUIGold>();
        });
    }

    private static void Audio(string path)
    {
        Build.Prefab(path, go =>
        {
            AudioSource audio = go.AddComponent<AudioSource>();
            audio.playOnAwake = false;
        });
    }

    private static void Particle(string path)
    {
        Build.Prefab(path, go => go.AddComponent<ParticleSystem>());
    }

    /// <summary>
    /// Tag, a trigger sphere on the root (the object the snake's trigger meets), and a model child.
    /// </summary>
    private static void Pickup(GameObject go, string tag, string material)
    {
        go.tag = tag;
        SphereCollider sphere = go.AddComponent<SphereCollider>();
        sphere.isTrigger = true;
        sphere.radius = 0.4f;
        GameObject model = Build.Obj("Model", go);
        model.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        model.AddComponent<MeshRenderer>().sharedMaterial = Build.Material(material);
    }

    /// <summary>
    /// A trigger box across the lane (the snake tilts 1.3 to each side) and one cube long.
    /// </summary>
    private static void LaneTrigger(GameObject go)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(GameData.roadDistance, 2f, GameData.mapCubeWidth);
        box.center = new Vector3(0, 0.5f, 0);
    }
}
