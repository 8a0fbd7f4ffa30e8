using UnityEngine;

public class EnemyHealth : MonoBehaviour
{

    public int enemyLife = 50;
    public int enemyDamage = 15;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // enemyLife is reset to 50 every frame, so any subtraction lasts only until the next
        // Update.
        enemyLife = 50;
    }

}
