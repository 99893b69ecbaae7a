/*
 * Finds Player-tagged objects once at Start and, when there are at least two, sets distance each
 * frame to the gap between the first two.
 */
using UnityEngine;

public class cameraScript : MonoBehaviour
{
    [SerializeField] GameObject[] players;
    [SerializeField] float distance;

    void Start()
    {
        players = GameObject.FindGameObjectsWithTag("Player");
    }

    void Update()
    {
        if (players.Length > 1)
            distance = Vector3.Distance(players[0].transform.position, players[1].transform.position);
    }
}
