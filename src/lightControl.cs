using UnityEngine;
public class lightControl : MonoBehaviour {
	public GameObject normalLight;
	public GameObject beamLight;
	public bool beamflg ;
	public bool onLight;
	// Use this for initialization
	void Start () {
		beamflg = false;
		onLight = true;

	}
	
	// Update is called once per frame
	void Update () {
		if(rabbitMove.GameOverFlg == true)
		{
			normalLight.GetComponent<Light>().spotAngle = 80;
			normalLight.GetComponent<Light>().intensity = 1.8f;
		}
	
	}
}
