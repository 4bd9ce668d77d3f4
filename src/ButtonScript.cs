using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// Replaces the current scene with the named one, unloading its objects.
    /// </summary>
    void LoadLevel(string name)
    {
        Application.LoadLevel(name);
    }
}
