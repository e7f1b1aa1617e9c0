/*
 * Scatters one explosion piece: BeginExplosive recolors it, pushes it in a random direction, then
 * shrinks it to nothing over two seconds with a DOTween scale tween.
 */
using UnityEngine;
using DG.Tweening;

public class SnakeExplosiveEffect : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void BeginExplosive(Material material)
    {
        GetComponent<Renderer>().material = material;
        GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-400, 400), Random.Range(-400, 400), Random.Range(-400, 400)));
        transform.DOScale(new Vector3(0, 0, 0), 2f).OnComplete(() =>
        {
            // Only the piece named ExplosiveEffect destroys the shared parent, once its own shrink
            // ends.
            if (this.gameObject.name == "ExplosiveEffect")
            {
                Destroy(transform.parent.gameObject);
            }
        });
    }
}
