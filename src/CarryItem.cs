/*
 * Lets a player carry one object at a time, shown as a sprite on the hand transform. Picks come
 * from trigger contact with tagged objects or from GrabItem calls made by supply boxes. A picked
 * object is parked far off-screen rather than destroyed, and the drop button moves it back to the
 * hand. Picking runs in physics callbacks while presses are read in Update, so pickKept and
 * stepped carry a press forward until a physics step has run.
 */
using UnityEngine;

public class CarryItem : MonoBehaviour
{
    [SerializeField] Transform hand;
    [SerializeField] bool Carrying;
    [SerializeField] GameObject ItemCarry;
    [SerializeField] string dropButton;
    [SerializeField] string pickButton;
    /// <summary>
    /// Holds a pick press seen in a frame before any physics step ran, and is cleared once one has.
    /// </summary>
    bool pickKept;
    /// <summary>
    /// Set by every FixedUpdate and cleared at the end of each Update, so Update can tell whether a
    /// physics step ran since the previous frame.
    /// </summary>
    bool stepped;

    private void FixedUpdate()
    {
        stepped = true;
    }

    private void Update()
    {
        // A pick pressed in a frame with no physics step is kept for the next step.
        pickKept = (pickKept || Input.GetButtonDown(pickButton)) && !stepped;
        stepped = false;
        if(Carrying && Input.GetButtonDown(dropButton))
        {
            // Moving the parked object to the hand is what brings it back out of its off-screen
            // spot.
            ItemCarry.transform.position = hand.position;
            hand.GetComponent<SpriteRenderer>().sprite = null;
            ItemCarry = null;
            Carrying = false;
        }
    }

    /// <summary>
    /// True on the frame the pick button goes down, or later while a press is still kept.
    /// </summary>
    bool PickPressed
    {
        get
        {
            return Input.GetButtonDown(pickButton) || pickKept;
        }
    }

    public void GrabItem(Item item)
    {
        if(PickPressed && !Carrying)
        {
            // The prefab passed in is cloned, so the box keeps its source and each pick makes a
            // new object, which is parked off-screen at once.
            item = Instantiate(item, transform.position, Quaternion.identity);
            item.transform.position = new Vector3(200, 200, -10);
            ItemCarry = item.gameObject;
            hand.GetComponent<SpriteRenderer>().sprite = ItemCarry.GetComponent<SpriteRenderer>().sprite;
            Carrying = true;
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.CompareTag("Item"))
        {
            if (PickPressed && !Carrying)
            {
                ItemCarry = collision.gameObject;
                hand.GetComponent<SpriteRenderer>().sprite = ItemCarry.GetComponent<SpriteRenderer>().sprite;
                Carrying = true;
                collision.transform.position = new Vector3(200, 200, -10);
            }
        }

        // Repair-tagged objects are picked the same way as items.
        if(collision.CompareTag("Repair"))
        {
            if (PickPressed)
            {
                if(!Carrying)
                {
                    ItemCarry = collision.gameObject;
                    hand.GetComponent<SpriteRenderer>().sprite = ItemCarry.GetComponent<SpriteRenderer>().sprite;
                    Carrying = true;
                    collision.transform.position = new Vector3(200, 200, -10);
                }
            }
        }
    }
}
