using UnityEngine;
using UnityEngine.UI;

public class Test1 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

        // WindMaker checks this tag and never redirects a carpet.
        gameObject.tag = "carpet";
	}
}
