using UnityEngine;

public class EnemyFeelAreaSystem : MonoBehaviour {

    /// <summary>
    /// Shared by all instances; becomes false when an Enemy-tagged collider enters and true when
    /// one leaves.
    /// </summary>
    public static bool isOutOfRange;

    // Use this for initialization
    void Start () {
        isOutOfRange = true;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 当たり判定（相手側がTrigger）
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag != "Enemy")
        {
            Debug.Log(other.gameObject.tag);

        }
        if (other.gameObject.tag == "Enemy")
        {
            Debug.Log("Enemy In");
            isOutOfRange = false;
        }
    }

    /// <summary>
    /// 当たり判定（相手側がTrigger）
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Debug.Log("Enemy Out");
            // With several enemies inside, the first to leave sets this true even if others
            // remain.
            isOutOfRange = true;
        }

    }
}
