/*
 * On any trigger contact the object removes itself, and only one tagged projectile also leaves an
 * explosion that is cleared after 0.3 seconds.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    [SerializeField] GameObject Explosion;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(tag == "projectile")
        {
            Debug.Log("Destroy");
            Destroy(gameObject);
            Destroy(Instantiate(Explosion, transform.position, transform.rotation), 0.3f);
        }
        else
        {
            Destroy(gameObject);
        }

    }
}
