using UnityEngine;

public class ClearScript : MonoBehaviour {
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Public so a UI event can pass in the scene name.
    /// </summary>
    public void LoadClearLevel(string name)
    {
        Application.LoadLevel(name);
    }

}
