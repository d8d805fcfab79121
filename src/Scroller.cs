using UnityEngine;

public class Scroller : MonoBehaviour
{
    [SerializeField] private float scrollSpeed;

    Material material;
    Vector2 offset;

    // Start is called before the first frame update
    void Start()
    {
        // Reading .material gives this renderer its own material instance, so scrolling it leaves
        // other objects sharing the asset unaffected.
        material = GetComponent<Renderer>().material;
        offset = new Vector2(scrollSpeed, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 scrollOffset = offset * Time.deltaTime;
        material.mainTextureOffset += scrollOffset;
    }
}
