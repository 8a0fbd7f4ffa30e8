/*
 * Destroys an enemy that touches this object while the assigned MeleeTriggerBox is enabled.
 */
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

    void OnTriggerEnter(Collider other)
    {
        // Only trigger colliders tagged Enemy count, and the enemy is removed outright rather than
        // losing health.
        if(MeleeTriggerBox.enabled && other.isTrigger && other.CompareTag("Enemy"))
        {
            MeleeTriggerBox.enabled = true;
            Debug.Log("MELEE");
            Destroy(other.gameObject);
        }
    }

    void damage()
    {
        enemyHealth.enemyLife -= PlayerMeleeDamage;
    }
}
