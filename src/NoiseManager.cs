/*
 * Plays the game-over effect: when rabbitMove.GameOverFlg is first seen set, Update enables the
 * NoiseAndScratches image effect here and plays noiseSound through a new AudioSource object.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class NoiseManager : MonoBehaviour {

    public AudioClip noiseSound;
    bool oneTimePlaySoundFlg;

	// Use this for initialization
	void Start () {
        oneTimePlaySoundFlg = false;
	}
	
	// Update is called once per frame
	void Update () {
        // The flag stops this from repeating on later frames.
        if (rabbitMove.GameOverFlg && !oneTimePlaySoundFlg) {
            oneTimePlaySoundFlg = true;
            gameObject.GetComponent<NoiseAndScratches>().enabled = true;
            GameObject se=new GameObject();
            se.AddComponent<AudioSource>();
            se.GetComponent<AudioSource>().clip = noiseSound;
            se.GetComponent<AudioSource>().Play();
        }

      

	}
}
