/*
 * Moves and turns an object from the fixed axes "horizontalSecond" and "verticalSecond". They are
 * sampled each frame in Update and applied in FixedUpdate through the movement field.
 */
using UnityEngine;

public class PlayerSecondControl : MonoBehaviour
{
    [SerializeField] private float speed = 10;
    public Transform who;
    private Vector2 movement;
    void Start()
    {

    }

    void Update()
    {
        movement = new Vector2(Input.GetAxis("horizontalSecond"), Input.GetAxis("verticalSecond"));
        Rotating();
    }

    private void FixedUpdate()
    {
        moveCharacter(movement);
    }

    /// <summary>
    /// Rebuilding the position from a Vector2 sets z to 0. Each step is direction times speed times
    /// the fixed timestep.
    /// </summary>
    private void moveCharacter(Vector2 direction)
    {
        transform.position = (Vector2)transform.position + (direction * speed * Time.deltaTime);
    }

    /// <summary>
    /// Vertical wins over horizontal, so diagonals face 0 or 180 degrees. With no input, the
    /// rotation stays as it was.
    /// </summary>
    private void Rotating()
    {
        if (Input.GetAxis("verticalSecond") > 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else if (Input.GetAxis("verticalSecond") < 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 180);
        }
        else if (Input.GetAxis("horizontalSecond") > 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, -90);
        }
        else if (Input.GetAxis("horizontalSecond") < 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 90);
        }
    }
}
