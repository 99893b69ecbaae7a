/*
 * Falling decoration: at Start it picks a random sprite and a spin of 3 or 4 degrees per frame,
 * then spins each frame and destroys itself once no camera sees it.
 */
using UnityEngine;

public class fallingPhone : MonoBehaviour
{
    [SerializeField] float rotation;
    [SerializeField] Sprite[] sprites;

    void Start()
    {
        rotation = Random.Range(3, 5);
        GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
    }

    void Update()
    {
        transform.Rotate(new Vector3(0, 0, rotation));
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
