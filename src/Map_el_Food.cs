using UnityEngine;
using DG.Tweening;

public class Map_el_Food : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PlayPS()
    {
        // Plays the snake-body particle at the food's world position.
        ParticleSystem ps = GamePool.Spawn_蛇身粒子(this);
        ps.transform.position = transform.position;
    }
}
