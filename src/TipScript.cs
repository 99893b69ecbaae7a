/*
 * Fades a sprite in or out, toggled by the Jump button. Each press flips tip and sets alpha to the
 * start of the new fade: 0 when fading in, 1 when fading out. After that, alpha moves by fadeSpeed
 * per second in that direction every frame.
 */
using UnityEngine;

public class TipScript : MonoBehaviour
{
    [SerializeField] bool tip = false;
    [SerializeField] float alpha;
    float timer = 0f;
    [SerializeField] float fadeSpeed;

    private void Start()
    {
        // The sprite starts fully transparent.
        GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
    }

    private void Update()
    {
        timer += Time.deltaTime;


        if (Input.GetButtonDown("Jump"))
        {
            if(tip)
            {
                tip = false;
                timer = 0f;
                alpha = 1f;
            }
            else
            {
                tip = true;
                timer = 0f;
                alpha = 0f;
            }
        }

        if(tip)
        {
            alpha += fadeSpeed * Time.deltaTime;
            GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, alpha);
        }
        else
        {
            alpha -= fadeSpeed * Time.deltaTime;
            GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, alpha);
        }
    }
}
