/*
 * Component with an empty visibility callback, which does nothing at run time.
 */
using UnityEngine;

public class cameraPoint : MonoBehaviour
{
    private void OnBecameVisible()
    {

    }
}
