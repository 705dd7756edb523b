/*
 * Reacts when an object with a MovingController hits the spring: it plays a sound and a squash
 * tween, then reverses the mover if it sits in the grid cell just behind or just in front of the
 * spring along its up axis, and otherwise stops it.
 */
using UnityEngine;

public class Spring : MonoBehaviour
{
    Transform spr;
    public int index;

    void Start()
    {
        spr = transform.GetChild(0);

        // Index 1 turns the spring 90 degrees, so its squash tween works along X instead of Y.
        if(index == 1)
        {
            transform.eulerAngles = Vector3.forward * 90;
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        MovingController mover = coll.gameObject.GetComponent<MovingController>();
        if(mover == null)
            return;

        SpringEff();

        // Compares the cell one unit behind the spring along its up axis with the mover's current
        // cell.
        Vector2 offset = new Vector2(-transform.up.x, -transform.up.y);
        IndexPoint point = MovingController.GetIndex(GetComponent<Rigidbody2D>().position + offset);
        if(point.Compare(mover.GetIndex()))
        {
            mover.velociy *= -1;
            mover.UpdateDirection();
            return;
        }

        offset = new Vector2(transform.up.x, transform.up.y);
        point = MovingController.GetIndex(GetComponent<Rigidbody2D>().position + offset);
        if(point.Compare(mover.GetIndex()))
        {
            mover.velociy *= -1;
            mover.UpdateDirection();
            return;
        }

        // A hit from any other cell halts the mover instead of sending it back.
        mover.Stop();
    }

    void SpringEff()
    {
        AudioManager.instance.PlaySound("spring");

        if(index == 0)
        {
            LeanTween.scaleY(spr.gameObject, 0.8f, 0.1f).setOnComplete(OnComplete);
        }

        else 
        {
            LeanTween.scaleX(spr.gameObject, 0.8f, 0.1f).setOnComplete(OnComplete);
        }
    }

    void OnComplete()
    {
        if(index == 0)
        {
            LeanTween.scaleY(spr.gameObject, 1, 0.1f);
        }

        else 
        {
            LeanTween.scaleX(spr.gameObject, 1, 0.1f);
        }
    }
}
