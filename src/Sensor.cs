using UnityEngine;

public class Sensor : MonoBehaviour
{
    bool isBlack;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Toggles every frame, so the colour flashes at the frame rate.
        if(isBlack == false)
        {
            this.GetComponent<SpriteRenderer>().color = Color.black;
            isBlack = true;
        }
        else if(isBlack == true)
        {
            this.GetComponent<SpriteRenderer>().color = Color.red;
            isBlack = false;
        }
    }
}
