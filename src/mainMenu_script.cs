/*
 * Drives the main menu. The start buttons store the player count in DataHolder and load the game
 * scene. The settings panel edits three volume levels through slider handlers that write only
 * local copies. The copies change the menu music at once but reach DataHolder, and so other
 * scenes, only through SettingsSave, while SettingsCancel reloads them from DataHolder. Music
 * volume is master times music level, applied every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class mainMenu_script : MonoBehaviour
{
    public GameObject MainMenu;
    public GameObject SettingsMenu;
    public GameObject logo;

    public Slider volumeAll;
    public Slider volumeMusic;
    public Slider volumeEffects;
    public AudioSource mainMusic;

    private float volumeAll_value = 0.5f;
    private float volumeMusic_value = 1f;
    private float volumeEffects_value = 1f;

    void Start()
    {
        SettingsMenu.SetActive(false);

        // Loading the copies from DataHolder makes the music play at the saved levels rather than
        // the field defaults.
        volumeAll_value = DataHolder.volumeAll_value;
        volumeEffects_value = DataHolder.volumeEffects_value;
        volumeMusic_value = DataHolder.volumeMusic_value;
    }

    private void Update()
    {
        mainMusic.volume = volumeAll_value * volumeMusic_value;
    }

    public void startGameOnePlayer()
    {
        DataHolder.playersCount = 1;
        SceneManager.LoadScene("SampleScene");
    }

    public void startGameTwoPlayers()
    {
        DataHolder.playersCount = 2;
        SceneManager.LoadScene("SampleScene");
    }

    public void settingsMenu()
    {
        MainMenu.SetActive(false);
        logo.SetActive(false);
        SettingsMenu.SetActive(true);

    }
    public void ExitGame()
    {
        Application.Quit();
    }

    public void SettingsCancel()
    {
        // Discards unsaved changes by reloading the copies; the sliders keep the positions they
        // were moved to.
        volumeAll_value = DataHolder.volumeAll_value;
        volumeEffects_value = DataHolder.volumeEffects_value;
        volumeMusic_value = DataHolder.volumeMusic_value;
        MainMenu.SetActive(true);
        logo.SetActive(true);
        SettingsMenu.SetActive(false);
    }

    public void SettingsSave()
    {
        DataHolder.volumeAll_value = volumeAll_value;
        DataHolder.volumeEffects_value = volumeEffects_value;
        DataHolder.volumeMusic_value = volumeMusic_value;
        MainMenu.SetActive(true);
        SettingsMenu.SetActive(false);
        logo.SetActive(true);
    }



    /// <summary>
    /// Each slider handler copies that slider's current value into its local level.
    /// </summary>
    public void SubmitSliderSetting_valueAll()
    {
        volumeAll_value = volumeAll.value;
    }

    public void SubmitSliderSetting_valueMusic()
    {
        volumeMusic_value = volumeMusic.value;
    }

    public void SubmitSliderSetting_valueEffects()
    {
        volumeEffects_value = volumeEffects.value;
    }
}
