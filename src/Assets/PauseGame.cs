/*
 * Toggles a pause menu with Escape: it shows the canvas, deactivates the player movement object
 * and stops game time, and the next press undoes all three.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseGame : MonoBehaviour
{

    public Transform canvas;
    public GameObject PlayerMovement;

   
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Pause();
        }
    }

    public void Pause()
    {
        if(!canvas.gameObject.activeInHierarchy)
        {
            canvas.gameObject.SetActive(true);
            this.PlayerMovement.gameObject.SetActive(false);
            // Update still runs at time scale 0, so Escape can still resume.
            Time.timeScale = 0;
        }
        
        else
        {
            canvas.gameObject.SetActive(false);
            this.PlayerMovement.gameObject.SetActive(true);
            Time.timeScale = 1;
        }
    }
}
