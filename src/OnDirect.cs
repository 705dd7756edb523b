/*
 * Tints a tk2dSprite by a color enum and plays animation clips named by a prefix plus index, for a
 * direction marker. When a collider carrying MovingController enters, the marker stops it if it
 * moves along the marker's up direction, and otherwise plays a pass-through clip. Deactive and
 * Active switch the collider off or on with Down or Up clips. Reverse plays Down and, after 0.3
 * seconds, flips the marker's orientation.
 */
using UnityEngine;

public class OnDirect : MonoBehaviour {
    public enum DIRIECT_TYPE { RED, YELLOW, BLUE, GREEN }
    public DIRIECT_TYPE color;
    public int index;
    public tk2dSpriteAnimator anim;
    tk2dSprite spr;
    private void Start()
    {
        // Caching spr here or in Init matters, since ChangeReverse reads spr without fetching it.
        spr = anim.GetComponent<tk2dSprite>();
        switch (color)
        {
            case DIRIECT_TYPE.BLUE:
                spr.color = Color.blue;
                break;
            case DIRIECT_TYPE.GREEN:
                spr.color = Color.green;
                break;
            case DIRIECT_TYPE.RED:
                spr.color = Color.red;
                break;
            case DIRIECT_TYPE.YELLOW:
                spr.color = Color.yellow;
                break;
        }
    }

    public void Init(DIRIECT_TYPE color)
    {
        this.color = color;
        spr = anim.GetComponent<tk2dSprite>();
        switch (color)
        {
            case DIRIECT_TYPE.BLUE:
                spr.color = Color.blue;
                break;
            case DIRIECT_TYPE.GREEN:
                spr.color = Color.green;
                break;
            case DIRIECT_TYPE.RED:
                spr.color = Color.red;
                break;
            case DIRIECT_TYPE.YELLOW:
                spr.color = Color.yellow;
                break;
        }
        
        // Clip names come from index, so index 1 plays "Up1"; ChangeReverse changes index and so
        // which clips play.
        anim.Play("Up" + index);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        MovingController moving = other.GetComponent<MovingController>();

        if (moving != null)
        {
            // transform.up is a unit vector, so each rounded component is -1, 0 or 1, and only an
            // axis rounding to nonzero is tested.
            if (Mathf.RoundToInt(transform.up.x) != 0)
            {
                // The integer quotient is positive only when velocity shares up's sign: up.x 1
                // with velociy.x 3 gives 3 and stops the mover, while velociy.x -3 gives -3. A
                // speed below 0.5 rounds to 0 and never stops.
                if (Mathf.RoundToInt(moving.velociy.x) / Mathf.RoundToInt(transform.up.x) > 0)
                {
                    moving.Stop();
                    return;
                }
            }

            if (Mathf.RoundToInt(transform.up.y) != 0)
            {
                if (Mathf.RoundToInt(moving.velociy.y) / Mathf.RoundToInt(transform.up.y) > 0)
                {
                    moving.Stop();
                    return;
                }
            }

            // Reached only when neither axis stopped the mover.
            anim.Play("UpDown" + index);
        }
    }

    public void Deactive()
    {
        GetComponent<Collider2D>().enabled = false;
        anim.Play("Down" + index);
    }

    public void Active()
    {
        GetComponent<Collider2D>().enabled = true;
        anim.Play("Up" + index);
    }

    public void Reverse()
    {
        anim.Play("Down" + index);
        // The delay lets the Down clip play before the orientation changes.
        Invoke("ChangeReverse", 0.3f);
    }

    void ChangeReverse()
    {
        // Indices 1 and 2 swap with each other using a 180 degree turn, with the sprite
        // counter-rotated. Any other index keeps its value and toggles the sprite's y scale with a
        // 90 or -90 degree turn.
        if(index == 1)
        {
            index = 2;
            transform.localEulerAngles = Vector3.forward * -180;
            spr.transform.localEulerAngles = Vector3.forward * 180;
            anim.Play("Up" + index);
        }
        else if(index == 2)
        {
            index = 1;
            transform.localEulerAngles = Vector3.zero;
            spr.transform.localEulerAngles = Vector3.zero;
            anim.Play("Up" + index);
        }
        else if(spr.scale.y == -1)
        {
            spr.scale = new Vector3(1, 1, 1);
            transform.localEulerAngles = Vector3.forward * 90;
            spr.transform.localEulerAngles = Vector3.forward * -90;
            anim.Play("Up" + index);
        }
        else
        {
            spr.scale = new Vector3(1, -1, 1);
            transform.localEulerAngles = Vector3.forward * -90;
            spr.transform.localEulerAngles = Vector3.forward * -90;
            anim.Play("Up" + index);
        }
    }
}
