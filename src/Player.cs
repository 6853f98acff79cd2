/*
 * Keeps the player frozen until play is pressed, and loads the next scene in build order when it
 * touches a collider tagged "Finish".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour {

    private Movement movement;
    private CommandController cmdCtrl;
    private bool objectiveCompleted = true;

    // Use this for initialization
    void Start () {
        movement = transform.GetComponent<Movement>();
        movement.setCanMove(false);

    }
	
	// Update is called once per frame
	void Update () {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only counts while objectiveCompleted is true.
        if (other.CompareTag("Finish") && objectiveCompleted)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    
        
}
