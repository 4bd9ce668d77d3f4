using UnityEngine;
using UnityEngine.SceneManagement;

public class TransScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Public so a UI event can pass in the scene name.
    /// </summary>
    public void LoadLevel(string name)
    {
        Application.LoadLevel(name);
    }
}
