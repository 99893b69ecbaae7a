/*
 * Describes a part by id, name, point value and the parts it is made from. Workbench matches
 * recipes through GetSources, and Repair compares parts by GetID.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    [SerializeField] int id;
    [SerializeField] string ItemName;
    [SerializeField] Item[] components;
    [SerializeField] int points;

    public Item(int id, string itemName, Item[] components, int points)
    {
        this.id = id;
        ItemName = itemName;
        this.components = components;
        this.points = points;
    }

    public int GetPoints
    {
        get
        {
            return points;
        }
    }
    public int GetID
    {
        get
        {
            return id;
        }
    }

    public string GetName
    {
        get
        {
            return ItemName;
        }
    }

    public Item[] GetSources
    {
        get
        {
            // A part with no components counts as its own single source, so the returned array is
            // never empty.
            if (components != null && components.Length > 0)
                return components;
            else
            {
                return new Item[] { this };
            }
        }
    }
}
