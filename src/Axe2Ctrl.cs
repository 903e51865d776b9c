using UnityEngine;

public class Axe2Ctrl : MonoBehaviour
{
    public float speed;
    public float lifeTime;

    // Use this for initialization
    void Start()
    {
        // The method is named by string, so renaming DestroyProjectile breaks this without a
        // compile error.
        Invoke("DestroyProjectile", lifeTime);
    }

    // Update is called once per frame
    void Update()
    {
        // The axe moves along its own up axis at speed units per second.
        transform.Translate(Vector2.up * speed * Time.deltaTime);
    }

    void DestroyProjectile()
    {
        Destroy(gameObject);
    }
}
