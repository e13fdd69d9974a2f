using UnityEngine;

public class SceneManager : MonoBehaviour {


 /// <summary>
 /// Loads the scene with the given name.
 /// </summary>
 public void SceneLoad(string scene)
    {

        Application.LoadLevel(scene);

    }

}
