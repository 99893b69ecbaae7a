/*
 * A broken object that needs one to three parts delivered before it counts as repaired. On Start
 * it draws the needed parts at random from items, shows their sprites in images and adds up their
 * points. Each Item-tagged object that enters is destroyed and clears the first still-needed slot
 * with the same id. When slots 0, 1 and 2 are all empty it plays particles and a sound, sets
 * Repaired, and just over a second later switches to the Ready sprite. repairItem_delete reads
 * GetRepaired and GetPoints to score it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Repair : MonoBehaviour
{
	[SerializeField] List<Item> items = new List<Item>();
	[SerializeField] List<Item> NeedToRepair = new List<Item>();
	[SerializeField] SpriteRenderer[] images;
	[SerializeField] int points;
	[SerializeField] bool Repaired = false;
    [SerializeField] int ItemCount = 0;
	[SerializeField] Sprite Ready;
	[SerializeField] GameObject particle;
    [SerializeField] float craftTimer = 0f;

	private void Start()
	{
		Randomize();
	}

	private void Update()
    {
		if(Repaired)
		{
			craftTimer += Time.deltaTime;

			if(craftTimer > 1f)
			{
				GetComponent<SpriteRenderer>().sprite = Ready;
            }
		}
    }

	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.CompareTag("Item"))
		{
            Item tempItem = collision.GetComponent<Item>();
			// The delivered object is destroyed even when it matches no needed slot.
			Destroy(collision.gameObject);

			for(int i = 0; i < NeedToRepair.Count; i++)
            {
				if (NeedToRepair[i] != null)
				{
					if (NeedToRepair[i].GetID == tempItem.GetID)
					{
						NeedToRepair[i] = null;
						images[i].sprite = null;
						if (NeedToRepair[0] == null && NeedToRepair[1] == null && NeedToRepair[2] == null)
						{
							Repaired = true;
							Instantiate(particle, transform.position, Quaternion.identity);
							GetComponent<AudioSource>().volume = DataHolder.volumeEffects_value * DataHolder.volumeAll_value;
							GetComponent<AudioSource>().Play();
                        }
						break;
					}
				}
			}
		}
	}

	void CheckImages()
    {
    }

	public bool GetRepaired
    {
		get
        {
			return Repaired;
        }
    }
	public int GetPoints
    {
		get
        {
			return points;
        }
    }
    public void Randomize()
	{
        // The int overload excludes the upper bound, so 1 to 3 parts are needed.
        int rand = Random.Range(1, 4);
        ItemCount = rand;

        for (int i = 0; i < rand; i++)
        {
            NeedToRepair[i] = items[Random.Range(0, items.Count)];

            for (int n = 0; n < images.Length; n++)
            {
                images[i].color = new Color(255, 255, 255, 0.25f);
                if (NeedToRepair[n] != null)
                    images[n].sprite = NeedToRepair[n].GetComponent<SpriteRenderer>().sprite;
            }

            points += NeedToRepair[i].GetPoints;
        }
	}
}
