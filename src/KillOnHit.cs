using UnityEngine;

public class KillOnHit : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D coll)
    {

        // Only active civilians die, and each needs an NPCDeathHandler.
        if (coll.gameObject.tag == "Civilian" && coll.gameObject.activeInHierarchy)
        {
            coll.gameObject.GetComponent<NPCDeathHandler>().Die();
        }
    }
}
