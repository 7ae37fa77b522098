/*
 * Base mover for sea objects. Each frame it shifts the object along its local x axis and destroys
 * it once it passes mytargetPoint on the side chosen by isGreatertarget.
 */
using UnityEngine;

public class SeaStuff : MonoBehaviour
{
    /// <summary>
    /// Subclasses set this in their own Start before calling base.Start; this class never reads it.
    /// </summary>
    protected SeaStuffsType myseaStuff;
    public float speed;
    public float mydirection;
    public float mytargetPoint;
    public bool isGreatertarget;
    public bool CantGo;



    // Start is called before the first frame update
    protected void Start()
    {
        CantGo = false;
    }

    // Update is called once per frame
    protected void Update()
    {
        if (!CantGo)
        {
            // Distance per frame is mydirection × speed × frame time, so direction 1 at speed 3
            // covers 3 units per second.
            transform.Translate(new Vector3(mydirection, 0, 0) * speed * Time.deltaTime);
            
            if (isGreatertarget) {
                if (transform.position.x > mytargetPoint)
                {
                    Destroy(gameObject);

                }
            }

            else
            {
                if (transform.position.x < mytargetPoint)
                {
                    Destroy(gameObject);

                }
            }
        }
        
    }
}
