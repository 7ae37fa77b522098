using UnityEngine;

public class Cloud : SeaStuff
{

    // Start is called before the first frame update
    void Start()
    {
        myseaStuff = SeaStuffsType.clouds;
        // The type is set before base.Start so the shared setup sees it.
        base.Start();
    }
    
}
