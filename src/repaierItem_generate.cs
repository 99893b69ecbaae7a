using UnityEngine;

/// <summary>
/// Spawns repair devices every delaySpawnItem seconds.
/// </summary>
public class repaierItem_generate : MonoBehaviour
{
    public GameObject repairItem;
    float time;
    public int delaySpawnItem;
    public Transform who; //точка спавна предметов

    void Start()
    {
        // Starting at 70% of the delay makes the first spawn come after 30% of it, e.g. 3 seconds
        // for a delay of 10.
        time = delaySpawnItem - (delaySpawnItem * 0.3f); //это нужно для того, что тот таймер для спавна происходит при запуске спавна, меняя 0.3 на 0, заготовки будут появятся все в 1 раз
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if(delaySpawnItem <= time)
        {
            time = 0;
            Instantiate(repairItem, who.position, Quaternion.identity);
        }
    }
}
