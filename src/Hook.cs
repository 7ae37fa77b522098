/*
 * Makes this object follow a target transform and catch sea objects that enter its 2D trigger.
 * When a collider with one of the listed tags enters, its SeaStuff gets CantGo set, it snaps onto
 * the hook and becomes the hook's child, so it then rides along as Update moves the hook.
 * Colliders with any other tag are ignored.
 */
using UnityEngine;

public class Hook : MonoBehaviour
{
    public Transform hookPosition;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, so the hook and anything parented under it track hookPosition,
        // which must be assigned in the Inspector.
        transform.position = hookPosition.position;
    }
    /// <summary>
    /// Each matched tag runs the same three steps, and the branches differ only in the tag they
    /// compare. A matched object must carry a SeaStuff component.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Fish" || coll.gameObject.tag == "Garbadge" || coll.gameObject.tag == "1")
        {
            coll.gameObject.GetComponent<SeaStuff>().CantGo = true;
            coll.transform.position = transform.position;
            // Parenting after the snap keeps the object on the hook, because assigning
            // Transform.parent preserves world position.
            coll.transform.parent = transform;
                   
          

        }
        else if(coll.gameObject.tag == "BigGarbadges")
        {
            coll.gameObject.GetComponent<SeaStuff>().CantGo = true;
            coll.transform.position = transform.position;
            coll.transform.parent = transform;
        }
        else if(coll.gameObject.tag == "MediumGarbadges")
        {
            coll.gameObject.GetComponent<SeaStuff>().CantGo = true;
            coll.transform.position = transform.position;
            coll.transform.parent = transform;
        }
        else if(coll.gameObject.tag == "SmallerGarbadges")
        {
            coll.gameObject.GetComponent<SeaStuff>().CantGo = true;
            coll.transform.position = transform.position;
            coll.transform.parent = transform;
        }

        else if(coll.gameObject.tag == "whale")
        {
            coll.gameObject.GetComponent<SeaStuff>().CantGo = true;
            coll.transform.position = transform.position;
            coll.transform.parent = transform;
        }

        else if(coll.gameObject.tag == "SmallFish")
        {
            coll.gameObject.GetComponent<SeaStuff>().CantGo = true;
            coll.transform.position = transform.position;
            coll.transform.parent = transform;
        }
        else if(coll.gameObject.tag == "MediumFish")
        {
            coll.gameObject.GetComponent<SeaStuff>().CantGo = true;
            coll.transform.position = transform.position;
            coll.transform.parent = transform;
        }

        else if(coll.gameObject.tag == "Bomb")
        {
            coll.gameObject.GetComponent<SeaStuff>().CantGo = true;
            coll.transform.position = transform.position;
            coll.transform.parent = transform;
        }
     
        
    }
}
