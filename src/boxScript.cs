/*
 * Supply box: it shows its item's icon and, while a player touches it, passes the item to
 * CarryItem.GrabItem, which clones it on a pick press.
 */
using UnityEngine;

public class boxScript : MonoBehaviour
{
    [SerializeField] Item item;
    [SerializeField] GameObject icon;

    private void Start()
    {
        icon.GetComponent<SpriteRenderer>().sprite = item.GetComponent<SpriteRenderer>().sprite;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            collision.GetComponent<CarryItem>().GrabItem(item);
        }
    }
}
