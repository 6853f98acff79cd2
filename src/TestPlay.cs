using UnityEngine;
using UnityEngine.UI;

public class TestPlay : MonoBehaviour {
    public MovieTexture movie;
	// Use this for initialization
	void Start () {
        // The RawImage must already exist; the movie starts once, on Start.
        GetComponent<RawImage>().texture = movie;
        movie.Play();
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
