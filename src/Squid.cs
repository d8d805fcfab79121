/*
 * Recolors the sprite at random on each trigger contact.
 */
using UnityEngine;

public class Squid : MonoBehaviour
{
    [SerializeField] Color[] Colors;
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Range with int bounds excludes the upper one, giving 0 to 5, and a draw of 0 matches no
        // branch in ColorChange, so the color stays as it was.
        ColorChange(Random.Range(0,6));
    }

    void ColorChange(int num)
    {
        if (num == 1)
        {
            this.GetComponent<SpriteRenderer>().color = Color.red;
        }

        if (num == 2)
        {
            this.GetComponent<SpriteRenderer>().color = Color.green;
        }
        if (num == 3)
        {
            this.GetComponent<SpriteRenderer>().color = Color.yellow;
        }
        if (num == 4)
        {
            this.GetComponent<SpriteRenderer>().color = Color.cyan;
        }
        if (num == 5)
        {
            this.GetComponent<SpriteRenderer>().color = Color.grey;
        }
    }
}
