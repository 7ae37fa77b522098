using UnityEngine;
using UnityEngine.UI;

public class BoatMovemnet : MonoBehaviour
{
    public Transform boat;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Maps the scrollbar value (0 to 1) to an x position from 0 to 14; for example, 0.5 gives
        // 7.
        float moveboat = gameObject.GetComponent<Scrollbar>().value * 14f;

        // Only x follows the slider; y is kept and z is forced to 0.
        boat.position = new Vector3(moveboat, boat.position.y, 0f);
    }
}
