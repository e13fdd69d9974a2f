using UnityEngine;

public class RestartMap : MonoBehaviour {

	/// <summary>
	/// Reloads the currently loaded scene by name.
	/// </summary>
	public void Restart()
    {
        Application.LoadLevel(Application.loadedLevelName);     
    }

}
