/*
 * Turns trigger contacts into game events: objects tagged Fish add one point, objects tagged
 * Garbadge add one unit of water, and each touched object is removed.
 */
using UnityEngine;

public class ScoreCollector : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {

         if (coll.gameObject.tag == "Fish")
        {
            // Disabling the collider first stops the same object from triggering again before
            // Destroy completes at the end of the frame.
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameManager.Instance.UpdateScore(1);
            Destroy(coll.gameObject);
           

        }
         if (coll.gameObject.tag == "Garbadge")
        {
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameManager.Instance.UpdateWaterInBoat(1);
            Destroy(coll.gameObject);



        }
    }
}
