/*
 * Opens a melee window on right click: MeleeTriggerBox is enabled for attackCd seconds and then
 * disabled, and clicks during the window are ignored.
 */
using UnityEngine;

public class Stab : MonoBehaviour
{
    bool attacking;
    public float attackCd = 0.5f;
    public float attackTimer;
    public Collider MeleeTriggerBox;

    void Awake()
    {
        MeleeTriggerBox.enabled = false;
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(1) && !attacking)
        {
            attacking = true;
            attackTimer = attackCd;
            MeleeTriggerBox.enabled = true;
        }
        if(attacking)
        {
            if(attackTimer > 0)
            {
                attackTimer -= Time.deltaTime;
            }
            else
            {
                attacking = false;
                // With attackCd 0.5, the box stays on about half a second plus the frame in which
                // the timer drops to zero or below.
                MeleeTriggerBox.enabled = false;
            }
        }
    }
}
