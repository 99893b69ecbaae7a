/*
 * Removes Item- and Repair-tagged objects that reach its trigger. Before removing one, it adds the
 * points of a repaired Repair object to the HUD score, so plain items and unrepaired objects score
 * nothing.
 */
using UnityEngine;

public class repairItem_delete : MonoBehaviour
{
    public scriptHUD hud;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Item") || collision.CompareTag("Repair"))
        {
            Repair repair = collision.GetComponent<Repair>();
            if(repair != null && repair.GetRepaired)
                hud.addPoints(repair.GetPoints);
            Destroy(collision.gameObject);
        }
    }
}
