/*
 * A conveyor belt. It scrolls its material's texture offset at xVelocity and yVelocity units per
 * second. While an Item- or Repair-tagged collider stays in its trigger, it moves that object
 * along x at xVelocity with the sign flipped. Its sound plays at a quarter of the effects times
 * master volume.
 */
using UnityEngine;

public class conveer : MonoBehaviour
{
    private Material material;
    private Vector2 offset;
    public int xVelocity;
    public int yVelocity;

    private void Awake()
    {
        // Renderer.material returns this renderer's own material instance, so the scroll leaves
        // other objects sharing the asset unchanged.
        material = GetComponent<Renderer>().material;
    }
    
    // Start is called before the first frame update
    private void Start()
    {
        offset = new Vector2(xVelocity, yVelocity);
    }

    // Update is called once per frame
    private void Update()
    {
        GetComponent<AudioSource>().volume = DataHolder.volumeEffects_value * DataHolder.volumeAll_value * 0.25f;
        material.mainTextureOffset += offset * Time.deltaTime;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        

    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.CompareTag("Item") || collision.CompareTag("Repair"))
            collision.transform.position += new Vector3(xVelocity*-1, 0f) * Time.deltaTime;
    }
}
