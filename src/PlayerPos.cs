using UnityEngine;

/// <summary>
/// Holds no behaviour; the player position is read from Submarine instead.
/// </summary>
public class PlayerPos : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
