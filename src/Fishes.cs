using UnityEngine;

public class Fishes : SeaStuff
{

    // Start is called before the first frame update
    void Start()
    {
        myseaStuff = SeaStuffsType.Fishes;
        // The type is set before base.Start so the shared setup sees it.
        base.Start();
    }

}
