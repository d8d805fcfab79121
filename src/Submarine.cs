/*
 * Drives the player submarine each frame: Update caches the position, moves within a fixed box
 * from axis input, then starts or stops firing coroutines from key presses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Submarine : MonoBehaviour
{

    [SerializeField] int FireSpeed;
    [SerializeField] GameObject projectile2;
    [SerializeField] GameObject projectile;

    float xMin;
    float xMax;
    float yMin;
    Vector2 playerPos;
    float yMax;
    Coroutine fireInt;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Returns the position cached at the start of this object's Update, before that frame's move.
    /// </summary>
    public Vector2 GetPlayerPos()
    {
        return playerPos;
    }

    // Update is called once per frame
    void Update()
    {
        playerPos = transform.position;
        Move();
        FireBomb();
    }

    void FireBomb()
    {
        // Space and M each fire a shot every 0.6 seconds while held.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            fireInt = StartCoroutine(FireInterval(projectile2));
        }

        if (Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.M))
        {
            // Releasing either key stops all firing, whichever key started it.
            StopAllCoroutines();
        }

        // This check follows the key-up check, so pressing M in the frame Space is released still
        // starts M's firing after everything was stopped.
        if (Input.GetKeyDown(KeyCode.M))
        {
            fireInt = StartCoroutine(FireInterval(projectile));
        }
    }


    IEnumerator FireInterval(GameObject projectile)
    {   
        while (true)
        {
            // Shots spawn 2 units ahead and 0.15 up, moving right at 10 units a second.
            Vector2 pos = new Vector2(transform.position.x + 2, transform.position.y + .15f);
            GameObject clone = Instantiate(projectile, pos, transform.rotation);
            clone.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            yield return new WaitForSeconds(.6f);
        }
    }

    void Move()
    {
        // Full input moves 10 units a second, so a 0.02 second frame gives 0.2 units.
        float inputX = Input.GetAxis("Horizontal") * Time.deltaTime * 10;
        float inputY = Input.GetAxis("Vertical") * Time.deltaTime * 10;

        float xClamp = Mathf.Clamp(transform.position.x + inputX, -10.4f, -5f);
        float yClamp = Mathf.Clamp(transform.position.y + inputY, -5.5f, 1.5f);
        transform.position = new Vector2(xClamp, yClamp);


    }
}
