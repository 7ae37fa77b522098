using UnityEngine;

public class SurvivalGarbadge : SeaStuff
{
    // Start is called before the first frame update
    void Start()
    {
        myseaStuff = SeaStuffsType.Garbadge;
        base.Start();

    }

}
