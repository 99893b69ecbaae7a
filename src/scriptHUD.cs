/*
 * Runs the round clock and score. timeRound counts down each frame and is shown rounded. When it
 * reaches zero, the accumulated points go into DataHolder and the Restart scene loads. addPoints
 * and addTime let other objects raise the score or extend the round.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scriptHUD : MonoBehaviour
{
    public float timeRound;
    public Text countTime;
    public Text accumulatedPoints_text;
    private int accumulatedPoints = 0;

    // Update is called once per frame
    void Update()
    {
        if (timeRound <= 0)
        {
            DataHolder.pointsCount = accumulatedPoints;
            SceneManager.LoadScene("Restart");
        }
        else
        {
            timeRound -= Time.deltaTime;
            countTime.text = Mathf.Round(timeRound).ToString();
        }

        accumulatedPoints_text.text = accumulatedPoints.ToString();
    }

    public void addTime(float time)
    {
        timeRound += time;
    }

    public void addPoints (int points)
    {
        accumulatedPoints += points;
    }
}
