using UnityEngine;

public class Sensor : MonoBehaviour
{
    bool flag;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Toggles every frame, so the colour flashes at the frame rate.
        if(flag == false)
        {
            this.GetComponent<SpriteRenderer>().color = Color.black;
            flag = true;
        }
        else if(flag == true)
        {
            this.GetComponent<SpriteRenderer>().color = Color.red;
            flag = false;
        }
    }
}
