using UnityEngine;

public class BackFishes : SeaStuff
{

    // Start is called before the first frame update
    void Start()
    {
        myseaStuff = SeaStuffsType.BackFishes;
        // The type is set before base.Start so the shared setup sees it.
        base.Start();
    }

}
