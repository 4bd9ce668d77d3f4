using UnityEngine;

public class MeatManager : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 肉を持たせる
    /// </summary>
    /// <param name="other">Other.</param>
    void OnTriggerEnter(Collider other)
    {
        // Only one piece can be held; others are ignored until it is delivered.
        if (other.CompareTag("Player") && GameSystemManager.carryMeatFlg == false)
        {
            GameSystemManager.carryMeatFlg = true;
            gameObject.GetComponent<Renderer>().enabled = false;
            // Hidden and disabled rather than destroyed, so it cannot trigger again.
            gameObject.GetComponent<Collider>().enabled = false;
            Debug.Log("Carry meat");
        }
    }
}
