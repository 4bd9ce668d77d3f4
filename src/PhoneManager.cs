/*
 * Acts as the delivery point: when the player enters this trigger while carrying meat, the carry
 * flag clears, meatCounter drops by one, nokori shows the new count, and the attached AudioSource
 * plays.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhoneManager : MonoBehaviour
{

    public Text nokori;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (GameSystemManager.carryMeatFlg && other.gameObject.CompareTag("Player"))
        {
            GameSystemManager.carryMeatFlg = false;
            GameSystemManager.meatCounter--;
            nokori.text = "残り " + GameSystemManager.meatCounter + " 個";
            GetComponent<AudioSource>().Play();
        }

    }
}
