/*
 * Spawns a falling phone at its own position after a random wait of 0.5 to 2 seconds, then draws a
 * new wait after each spawn.
 */
using UnityEngine;

public class phoneSpawner : MonoBehaviour
{
    float timer;
    [SerializeField] float spawnTime;
    [SerializeField] GameObject fallingPhone;

    void Start()
    {
        spawnTime = Random.Range(0.5f, 2f);
    }

    void Update()
    {
        timer += Time.deltaTime;

        if(timer >= spawnTime)
        {
            Instantiate(fallingPhone, transform.position, Quaternion.identity);
            spawnTime = Random.Range(0.5f, 2f);
            timer = 0f;
        }

    }
}
