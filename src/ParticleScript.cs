/*
 * Destroys its object once the attached particle system's main duration has passed.
 */
using UnityEngine;

public class ParticleScript : MonoBehaviour
{
    private void Start()
    {
        Destroy(gameObject, GetComponent<ParticleSystem>().main.duration);
    }
}
