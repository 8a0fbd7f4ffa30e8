using UnityEngine;

public class MeleeTrigger : MonoBehaviour
{
    public Collider MeleeTriggerBox;
    private EnemyHealth enemyHealth;
    public int PlayerMeleeDamage = 50;
        
    // Start is called before the first frame update
    void Start()
    {
        enemyHealth = GetComponent<EnemyHealth>();
        MeleeTriggerBox.enabled = false;
    }

    void OnTriggerEnter(Collider melee)
    {
        if(MeleeTriggerBox.enabled && melee.isTrigger && melee.CompareTag("Enemy"))
        {
            MeleeTriggerBox.enabled = true;
            Debug.Log("MELEE");
            Destroy(melee.gameObject);
        }
    }

    void damage()
    {
        enemyHealth.enemyLife -= PlayerMeleeDamage;
    }
}
