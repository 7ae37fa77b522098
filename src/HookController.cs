/*
 * Extends a hook wire by stretching its y scale while a press is held and retracts it after
 * release, switching the hook's collider off and on with the two states.
 */
using UnityEngine;

public class HookController : MonoBehaviour
{
    public GameObject hookWire;
    float scaleincreament;
    bool updateincreamentedScale;
    bool updatedeccreamentedScale;
    public GameObject hook;
    // Start is called before the first frame update
    void Start()
    {
        // The running scale starts at the wire's scene value and is written back each frame, so
        // the wire length is tracked in this field.
        scaleincreament = hookWire.transform.localScale.y;
        updateincreamentedScale = false;
        updatedeccreamentedScale = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (updateincreamentedScale)
        {
           
               
                // Growth is 0.5 per frame, not per second, so extension speed follows frame rate.
                // The check comes before the addition, so from 9.5 the wire reaches 10 and then
                // stops.
                if (hookWire.transform.localScale.y < 10)
                {

                    scaleincreament += .5f;
                    hookWire.transform.localScale = new Vector3(hookWire.transform.localScale.x, scaleincreament, 0);
                    


                }
                
                else
                {

            }
            
        }

        if (!updateincreamentedScale)
        {
            if(hookWire.transform.localScale.y >0)
            {
                
                    scaleincreament -= .5f;
                    hookWire.transform.localScale = new Vector3(hookWire.transform.localScale.x, scaleincreament, 0);
                

            }
           




        }



    }
    public void PressedState()
    {
        updateincreamentedScale = true;
        // The hook can trigger collisions only while it is not being extended.
        hook.gameObject.GetComponent<BoxCollider2D>().enabled =false;
    }
    public void DeselectState()
    {
        updateincreamentedScale = false;
        hook.gameObject.GetComponent<BoxCollider2D>().enabled = true;

    }
}//hookController
