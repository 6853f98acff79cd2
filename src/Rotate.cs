using UnityEngine;

public class Rotate : MonoBehaviour {
    public int direction;

	// Update is called once per frame
	void Update () {
        // Turns by direction degrees each frame, so spin speed follows frame rate.
        this.transform.Rotate(0, 0, direction);
	}
}
