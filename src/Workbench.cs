/*
 * Combines two delivered items into a crafted one. Each Item-tagged object that enters is
 * destroyed, and the entry of items at its id goes into the first free craftItem slot, with its
 * sprite shown on the matching position object. Once both slots are filled, Update waits just over
 * three seconds and then tests the pair against the recipes in items. A match spawns the product
 * at ItemOutput, any other pair is discarded, and either way both slots and icons are cleared.
 */
using UnityEngine;

public class Workbench : MonoBehaviour
{
    [SerializeField] GameObject[] position;
    [SerializeField] Item[] items;
    [SerializeField] Item[] craftItem;
    [SerializeField] GameObject Particle;
    [SerializeField] float timer = 0f;
    [SerializeField] bool Crafted = false;
    [SerializeField] Transform ItemOutput;
    [SerializeField] Transform ParticlePos;

    private void Update()
    {
        if(craftItem[0] != null && craftItem[1] != null)
        {
            // The timer only runs while both slots are full and is reset after each check.
            timer += Time.deltaTime;

            if (timer > 3f)
            {
                if (CheckRecipe)
                {
                    Crafted = true;
                    timer = 0f;
                }
                else
                {
                    Crafted = false;
                    timer = 0f;
                    for (int i = 0;i < craftItem.Length;i++ )
                    {
                        craftItem[i] = null;
                        position[i].GetComponent<SpriteRenderer>().sprite = null;
                    }
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Item"))
        {
            Item tempItem = collision.GetComponent<Item>();
            Destroy(collision.gameObject);

            for (int i = 0; i < craftItem.Length; i++)
            {
                if (craftItem[i] == null)
                {
                    // items is indexed by id, so every delivered item's id must be a valid index
                    // into it.
                    craftItem[i] = items[tempItem.GetID];
                    position[i].GetComponent<SpriteRenderer>().sprite = tempItem.GetComponent<SpriteRenderer>().sprite;

                    // Two identical parts are not kept as a pair: the second is removed from slot
                    // 1 and its icon cleared.
                    if (craftItem[0] == craftItem[1])
                    {
                        craftItem[1] = null;
                        position[i].GetComponent<SpriteRenderer>().sprite = null;
                    }

                    // Sound and particles play when the second slot fills, before the three-second
                    // wait.
                    if (craftItem[0] != null && craftItem[1] != null)
                    {
                        GetComponent<AudioSource>().volume = DataHolder.volumeEffects_value * DataHolder.volumeAll_value;
                        GetComponent<AudioSource>().Play();
                        Instantiate(Particle, ParticlePos.transform.position, Quaternion.identity);
                    }

                        // Only one slot is filled per delivery.
                        break;
                }
            }
        }
    }


    bool CheckRecipe
    {
        get
        {
            // The search starts at index 3, so the first three entries act only as base parts;
            // both input orders are tested, so slot order does not matter.
            for(int i = 3; i < items.Length; i++)
            {
                // Slots hold references taken from items, so a recipe matches only when its source
                // references are those same entries.
                if((craftItem[0] == items[i].GetSources[0] && craftItem[1] == items[i].GetSources[1]) || (craftItem[1] == items[i].GetSources[0] && craftItem[0] == items[i].GetSources[1]))
                {
                    // Reading this getter has side effects: a match spawns the product and clears
                    // both slots before returning true.
                    Instantiate(items[i], ItemOutput.transform.position, Quaternion.identity);
                    for (int n = 0; n < craftItem.Length; n++)
                    {
                        craftItem[n] = null;
                        position[n].GetComponent<SpriteRenderer>().sprite = null;
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
