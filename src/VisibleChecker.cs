/*
 * Unity calls these handlers when this object's renderer leaves or enters a camera's view, and
 * each one logs and updates the shared static isVisible.
 */
using UnityEngine;

public class VisibleChecker : MonoBehaviour
{
    public static bool isVisible;

    /// <summary>
    /// カメラに写されていない時に呼ばれる
    /// </summary>
    void OnBecameInvisible()
    {
        Debug.Log("Rabbit Invisible");
        isVisible = false;
    }

    /// <summary>
    /// カメラに写っている時に呼ばれる
    /// </summary>
    void OnBecameVisible()
    {
        Debug.Log("Rabbit Visible");
        isVisible = true;
    }
}
