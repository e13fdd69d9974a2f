using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// After Time_ reaches 67 seconds, shows Canvas with localized button labels and hides Video; the
/// buttons replay this scene or load the first scene.
/// </summary>
public class TasvirScript : MonoBehaviour {

    string BackMenu;
    string Replay;

    public float Time_;

    public GameObject Canvas;
    public GameObject Video;
    // Use this for initialization
    void Start () {

        BackMenu = Language.Get("BackToMainMenu_Header");
        Replay  = Language.Get("ReplayButton_Header");
    }
	
	// Update is called once per frame
	void Update () {
        Time_ += Time.deltaTime;

        if (Time_ >= 67)
        {
            Canvas.SetActive(true);
            // Runs after Canvas is activated because GameObject.Find only finds active objects; it
            // repeats every frame after 67 seconds.
            SetLanguage();
            Video.SetActive(false);
        }

    }
    void SetLanguage()
    {
        GameObject.Find("BackToMainMenuButtonText").GetComponent<Text>().text = BackMenu;
        GameObject.Find("ReplayButtonText").GetComponent<Text>().text = Replay;
    }

    public void ReplayScene()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OpenMainMenu()
    {

        // Index 0 is the first scene in the build settings.
        Application.LoadLevel(0);
    }
}
