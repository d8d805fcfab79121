/*
 * Destroys any projectile-tagged object entering its trigger and places a short-lived explosion
 * where that object was, using this object's rotation.
 */
using UnityEngine;

public class ProjectileShred : MonoBehaviour
{   [SerializeField] GameObject Explosion;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "projectile")
        {
            Debug.Log("Destroy");
            Destroy(collision.gameObject);
            Destroy(Instantiate(Explosion, collision.gameObject.transform.position, transform.rotation), 0.3f);
        }
    }
}
