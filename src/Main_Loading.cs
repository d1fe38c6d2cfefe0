/*
 * Shows a short loading screen that steps the loading text, then after 0.8 seconds loads the game
 * scene chosen by GameData.GameMode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main_Loading : MonoBehaviour
{
    public Text LoadingText;
    // Use this for initialization
    void Start()
    {
        // Started by name so WaitToGame can stop it by name.
        StartCoroutine("textAnimation");
        StartCoroutine(WaitToGame());
    }
    IEnumerator WaitToGame()
    {
        yield return new WaitForSeconds(0.8f);
        StopCoroutine("textAnimation");
        // Modes 1 to 4 map to their own scenes; any other value falls back to Scene_Game01.
        switch (GameData.GameMode)
        {
            case 1:
                SceneManager.LoadScene("Scene_Game01");
                break;
            case 2:
                SceneManager.LoadScene("Scene_Game02");
                break;
            case 3:
                SceneManager.LoadScene("Scene_Game03");
                break;
            case 4:
                SceneManager.LoadScene("Scene_Game04");
                break;
            default:
                SceneManager.LoadScene("Scene_Game01");
                break;
        }
    }
    IEnumerator textAnimation()
    {
        // Three 0.25-second steps reach "Loading..." at 0.75 seconds, just before the scene
        // switch; the text does not loop.
        yield return new WaitForSeconds(0.25f);
        LoadingText.text = "Loading.";
        yield return new WaitForSeconds(0.25f);
        LoadingText.text = "Loading..";
        yield return new WaitForSeconds(0.25f);
        LoadingText.text = "Loading...";
    }


}
