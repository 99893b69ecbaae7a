/*
 * End screen: it shows the final points that scriptHUD stored in DataHolder and has buttons to
 * replay the game scene or return to the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class restart_script : MonoBehaviour
{
    public Text countPoints;

    private void Start()
    {
        countPoints.text = DataHolder.pointsCount.ToString();
    }

    public void restartt()
    {
        SceneManager.LoadScene("SampleScene");
    }

    public void mainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
