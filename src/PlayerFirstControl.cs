/*
 * Moves and turns an object from two configurable input axes. Update reads the axes into movement
 * each frame and sets the facing, and FixedUpdate moves the object by that stored vector.
 */
using UnityEngine;

public class PlayerFirstControl : MonoBehaviour
{
    [SerializeField] private string VerticalButton;
    [SerializeField] private string HorizontalButton;
    [SerializeField] private float speed = 10;

    private Vector2 movement;

    void Start()
    {
             
    }

    
    void Update()
    {
        movement = new Vector2(Input.GetAxis(HorizontalButton), Input.GetAxis(VerticalButton));
        Rotating();
    }

    private void FixedUpdate()
    {
        moveCharacter(movement);
    }

    /// <summary>
    /// Casting to Vector2 drops z, so z becomes 0. Inside FixedUpdate, Time.deltaTime is the fixed
    /// step; for example, speed 10, axis 1 and step 0.02 give 0.2 units.
    /// </summary>
    private void moveCharacter(Vector2 direction)
    {
        transform.position = (Vector2)transform.position + (direction * speed * Time.deltaTime);
    }

    /// <summary>
    /// Vertical input is checked first, so a diagonal faces up or down. With both axes at 0, the
    /// last facing is kept.
    /// </summary>
    private void Rotating()
    {
        if (Input.GetAxis(VerticalButton) > 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);          
        }
        else if (Input.GetAxis(VerticalButton) < 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 180);
        }
        else if (Input.GetAxis(HorizontalButton) > 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, -90);
        }
        else if (Input.GetAxis(HorizontalButton) < 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 90);
        }
        
            
    }
}
