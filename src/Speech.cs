using UnityEngine;

public class Speech : MonoBehaviour {

    [SerializeField]
    private SpriteRenderer bubble, symbol;

    //time speech should be written for
    private double speechTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (speechTime > 0)
        {
            speechTime -= Time.deltaTime;
        }
        // Skipped at exactly zero, so a bubble never shown keeps its initial color.
        if (speechTime < 0)
        {
            
            // Lerping by deltaTime eases alpha toward zero without quite reaching it.
            bubble.color = Vector4.Lerp(bubble.color, Vector4.zero, Time.deltaTime);
        }
    
	}

    public void showBubble()
    {
        bubble.color = new Color(1, 1, 1, 1);
        speechTime = 5;
    }

    public void OnTriggerEnter2D()
    {
        
        // Checks this object's tag, not the collider's; anything entering a Speaker shows the
        // bubble.
        if (this.CompareTag("Speaker"))
        {
          
            showBubble();
        }
    }
}
