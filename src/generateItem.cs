using UnityEngine;

/// <summary>
/// Holds references but runs no logic.
/// </summary>
public class generateItem : MonoBehaviour
{
    public GameObject item;
    public Collider2D col;
    public Transform who;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        

    }
}
