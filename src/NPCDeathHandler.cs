/*
 * Die plays the "Boom" trigger; once the renderer is disabled, Update hides the object and reloads
 * the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NPCDeathHandler : MonoBehaviour
{
    public Animator myAnimator;
    public SpriteRenderer myRender;

    public void Die()
    {
        myAnimator.SetTrigger("Boom");
    }

    public void Update()
    {
        if(!myRender.enabled)
        {
            gameObject.SetActive(false);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
