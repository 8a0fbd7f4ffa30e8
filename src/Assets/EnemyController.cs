/*
 * Drives one enemy: it faces and walks toward the player, loses health to bullets, and raises the
 * player's viral level in Health when it touches the player and again at intervals while contact
 * lasts.
 */
using UnityEngine;


public class EnemyController : MonoBehaviour
{
    public Transform Player;
    int MoveSpeed = 100;
    int MaxDist = 10;

    public bool attacking;
    public bool PlayerOutOfRange;

    public Health playerHealth;
    public int MinDist = 900;
    public int PlayerGunDamage = 30;
    public int PlayerMeleeDamage = 50;
    public int EnemyHealth = 50;
    public int EnemyDamage = 12;
    public float lastAffectedTime;
    public float minAffectInterval = 12.0f;

    void Start()
    {
        attacking = false;
    }

    // Update is called once per frame
    void Update()
    {
            

            transform.LookAt(Player);
            // With MinDist at 900 the enemy chases from almost any distance, at 100 units per
            // second.
            if(Vector3.Distance(transform.position,Player.position) <= MinDist)
            {
                transform.position += transform.forward * MoveSpeed * Time.deltaTime;
                if (Vector3.Distance(transform.position, Player.position) <= MaxDist)
                {
                }
            }        
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.gameObject.tag == "Bullet")
        {
            this.EnemyHealth -= PlayerGunDamage;
        }

        // With 50 health and 30 per bullet, the first hit leaves 20 and the second leaves -10,
        // which destroys the enemy.
        if(EnemyHealth <= 0 && collision.collider.gameObject.tag == "Bullet")
        {
            Destroy(this.gameObject);
        }

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            lastAffectedTime = Time.time;
            playerHealth.PlayerViral += EnemyDamage;
            Debug.Log("doing viralDamage");
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            // Damage repeats only after minAffectInterval seconds: with 12 seconds and EnemyDamage
            // 12, a player who stays in contact gains 12 on entry and another 12 about every 12
            // seconds.
            if (Time.time - lastAffectedTime > minAffectInterval)
            {
                lastAffectedTime = Time.time;
                playerHealth.PlayerViral += EnemyDamage;
            }
            
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            attacking = false;
        }
    }
}
