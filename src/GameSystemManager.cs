/*
 * Tracks win and loss from static flags that other scripts set on contact. Each frame, Update
 * mirrors the carry flag onto the meat icon, hides the HUD and schedules GameOver once
 * rabbitMove.GameOverFlg is set, and fires the clear animation when the counter hits zero.
 * GameOver then schedules GoTitle.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSystemManager : MonoBehaviour
{
    public Image GameOverBaseImg;
    public static bool carryMeatFlg;
    public RawImage nikuImg;
    public static int meatCounter;
    public Text nokori;
    public Image ClearBase;

    // Use this for initialization
    void Start()
    {
        carryMeatFlg = false;
        meatCounter = 5;
    }

    // Update is called once per frame
    void Update()
    {
        if (rabbitMove.GameOverFlg)
        {
            nikuImg.GetComponent<RawImage>().enabled = false;
            nokori.text = string.Empty;
            Invoke("GameOver", 1.2f);
        }

        // When meat is carried during game over, neither branch changes the icon, so the hide
        // above holds.
        if (carryMeatFlg && !rabbitMove.GameOverFlg)
        {
            nikuImg.GetComponent<RawImage>().enabled = true;
        }
        else
        {
            if (!carryMeatFlg)
            {
                nikuImg.GetComponent<RawImage>().enabled = false;
            }
        }

        if (meatCounter == 0)
        {
            ClearBase.GetComponent<Animator>().SetTrigger("ClearTrigger");
        }
    }
    void GameOver()
    {
        GameOverBaseImg.GetComponent<Image>().enabled = true;
        Invoke("GoTitle", 3.0f);
    }

    void GoTitle()
    {

        Time.timeScale = 1;
        Application.LoadLevel("title");
    }


    public void MeatZero()
    {
        meatCounter = 0;
    }

}
