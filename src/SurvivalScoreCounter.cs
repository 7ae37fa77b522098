using UnityEngine;

public class SurvivalScoreCounter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Unity calls this when another 2D collider enters this object's trigger. The four tag checks
    /// are independent ifs, but an object has only one tag, so at most one branch runs.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        //Collider that collects the whale (3 points)
        if (coll.gameObject.tag == "whale")
        {
            // Disabling the collider before Destroy stops a second trigger from scoring the same
            // object, because Destroy takes effect only at the end of the frame.
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            SurvivalMode.Instance.UpdateScore(3);
            Destroy(coll.gameObject);
        }

        //Collider that collects the small fish (1 points)
        if (coll.gameObject.tag == "SmallFish")
        {
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            SurvivalMode.Instance.UpdateScore(1);
            Destroy(coll.gameObject);
        }

        //Collider that collects the medium fish (2 points)
        if (coll.gameObject.tag == "MediumFish")
        {
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            SurvivalMode.Instance.UpdateScore(2);
            Destroy(coll.gameObject);
        }

        //Collider that collides with the bombs will instant kill
        if (coll.gameObject.tag == "Bomb")
        {
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // The bomb is still destroyed after GameOver is called.
            SurvivalMode.Instance.GameOver();
            Destroy(coll.gameObject);
        }
    }
}
