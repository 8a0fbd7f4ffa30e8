/*
 * Shows the end screen and freezes game time when this object enters a WinSystem trigger.
 */
using UnityEngine;

public class EndGame : MonoBehaviour
{
    public GameObject endCanvas;

    private void OnTriggerEnter(Collider other)
    { 
        if(other.gameObject.CompareTag("WinSystem") && !endCanvas.gameObject.activeInHierarchy)
        {
            endCanvas.SetActive(true);
            Time.timeScale = 0;
        }
    }
}
