using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Startup scene whose only job is to load the menu scene on its first frame.
/// </summary>
public class Main_Empty : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The name must match a scene in the build settings.
        SceneManager.LoadScene("Scene_Menu");
    }
	
}
