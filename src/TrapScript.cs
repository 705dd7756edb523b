/*
 * Toggles this object's 2D collider every three seconds, starting after three, showing sprite gai1
 * while it is off and gai while on.
 */
using UnityEngine;

public class TrapScript : MonoBehaviour {
    tk2dSprite spr;
	// Use this for initialization
	void Start () {
        spr =  GetComponent<tk2dSprite>();
        InvokeRepeating("Running", 3f, 3f);
	}
	void Running()
    {
        GetComponent<Collider2D>().enabled = !GetComponent<Collider2D>().enabled;
        if (!GetComponent<Collider2D>().enabled)
            spr.SetSprite("gai1");
        else
            spr.SetSprite("gai");

    }
}
