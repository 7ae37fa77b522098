using UnityEngine;

public class Garbadge : SeaStuff
{

    // Start is called before the first frame update
    void Start()
    {
        myseaStuff = SeaStuffsType.Garbadge;
        // The type is set before base.Start so the shared setup sees it.
        base.Start();
    }

}
