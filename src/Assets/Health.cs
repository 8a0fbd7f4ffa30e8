/*
 * Tracks the player's viral level and shows it on a slider. It destroys the player once the level
 * reaches maxViralCapacity. Enemies raise the level, and a coroutine keeps raising it once it is
 * above zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Health : MonoBehaviour
{
    public float PlayerViral;
    public Slider healthSlider;
    public float currentViral;
    public bool infected;

    public float maxViralCapacity = 100f;
    public float viralIncrementer = 3f;

    private void Awake()
    {
        infected = false;
    }

    void Start()
    {
        StartCoroutine(addViral());
    }
    IEnumerator addViral()
    {
        while(true)
        {
            if(PlayerViral > 0)
            {
                infected = true;
                PlayerViral += viralIncrementer;
                // After the first infection the level climbs by 3 every 8 seconds. So 12 from one
                // enemy touch reaches 100 after 30 increments, about four minutes, without more
                // contact.
                yield return new WaitForSeconds(8f);
            }
            else
            {
                yield return null;
            }           
        }
    }

    void Update()
    {
        currentViral = PlayerViral;
        healthSlider.value = currentViral;
        if(infected && PlayerViral >= maxViralCapacity)
        {
            Destroy(this.gameObject);
        }
    }

}
