/*
 * Component whose per-frame update does nothing.
 */
using UnityEngine;

public class LightMove : MonoBehaviour
{
    void Update()
    {

    }
}
