/*
 * Runs a directional wind zone that turns MovingController objects toward its direction and sizes
 * a wind transform to reach the nearest tracked obstacle. Trigger callbacks fill listTrigger,
 * Update reads it each frame to shrink or regrow the wind's x scale, and the particle lifetime
 * follows that length. TurnOn and Start both set isTurnOn, the wind object's visibility and the
 * rotation tween together, and Update does nothing while isTurnOn is false.
 */
using System.Collections.Generic;
using UnityEngine;

public class WindMaker : MonoBehaviour {

    public MovingController.DIRECTION direct;
    public Transform wind;
    public ParticleSystem eff;
    /// <summary>
    /// Transforms of Untagged, destructable or box colliders that entered the trigger; destroyed
    /// entries are pruned in Update.
    /// </summary>
    List<Transform> listTrigger;
    bool isObstacle;
    public bool isTurnOn = true;
    public TweenRotation tR;

	// Use this for initialization
	void Start () {
        listTrigger = new List<Transform>();
       
        if (!isTurnOn)
        {
            wind.gameObject.SetActive(false);
            tR.enabled = false;
        }
        else
        {
            tR.enabled = true;
            tR.PlayForward();
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (!isTurnOn)
            return;
        isObstacle = false;
        // Any tracked obstacle closer than 100 sets the length; e.g. an obstacle 3.5 units away on
        // the wind's axis gives dist 3.0 and x scale 3.
        float minDist = 100f;
        for (int i=0; i<listTrigger.Count; i++)
        {
            if (listTrigger[i] != null)
            {
                float dist = 0;
                if (direct == MovingController.DIRECTION.LEFT || direct == MovingController.DIRECTION.RIGHT)
                    dist = Mathf.Abs(listTrigger[i].position.x - transform.position.x) - 0.5f;
                else
                    dist = Mathf.Abs(listTrigger[i].position.y - transform.position.y) - 0.5f;
                if (minDist > dist)
                {
                    minDist = dist;
                    wind.localScale = new Vector3(minDist, 0.2f, 1f);
                }
                isObstacle = true;
            }
            else
            {
                // Stepping i back keeps the element that shifted into index i from being skipped.
                listTrigger.RemoveAt(i);
                i--;
            }
        }
        if (!isObstacle)
        {
            // With no obstacle the wind regrows at 6 units per second until it passes 20.
            if (wind.localScale.x < 20f)
                wind.localScale += Vector3.right * Time.deltaTime * 6;
        }
        // A 20-unit wind gives particles a lifetime of 4.
        eff.startLifetime = wind.localScale.x/5;
	}


    public void OnTriggerEnter2D(Collider2D other)
    {
        MovingController mover = other.GetComponent<MovingController>();
        if (mover != null)
        {
            // Carpet and box objects keep their direction on entry.
            if(other.tag != "carpet" && other.tag != "box")
            mover.ForceChangeDirection(direct);
        }
        if (other.tag == "Untagged" || other.tag == "destructable"|| other.tag == "box")
        {
            listTrigger.Add(other.transform);
        }
        
    }
    public void OnTriggerStay2D(Collider2D other)
    {
        MovingController mover = other.GetComponent<MovingController>();
        if (mover != null)
        {
            // While inside, only moving objects heading directly against the wind are turned;
            // boxes are included here.
            if (other.tag != "carpet" && mover.state == MovingController.STATE.MOVE)
            {
                if(direct == MovingController.DIRECTION.UP && mover.direct == MovingController.DIRECTION.DOWN)
                    mover.ForceChangeDirection(direct);
                else if (direct == MovingController.DIRECTION.DOWN && mover.direct == MovingController.DIRECTION.UP)
                    mover.ForceChangeDirection(direct);
                else if (direct == MovingController.DIRECTION.LEFT && mover.direct == MovingController.DIRECTION.RIGHT)
                    mover.ForceChangeDirection(direct);
                else if (direct == MovingController.DIRECTION.RIGHT && mover.direct == MovingController.DIRECTION.LEFT)
                    mover.ForceChangeDirection(direct);
            }
        }
        
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        // Untagged entries stay tracked after leaving.
        if (listTrigger.Contains(other.transform) && other.tag != "Untagged")
        {
            listTrigger.Remove(other.transform);
        }
    }

    public void TurnOn(bool isTrue)
    {
        if(!isTrue)
        {
            isTurnOn = false;
            wind.gameObject.SetActive(false);
            tR.enabled = false;
        }
        else
        {
            isTurnOn = true;
            wind.gameObject.SetActive(true);
            tR.enabled = true;
            tR.PlayForward();
        }
    }

}
