/*
 * Launches the bullet once along its forward axis and destroys it after about three seconds or on
 * hitting TrainWalls or anything tagged Enemy.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    public float speed;
    public float maxDistance;
    Rigidbody rigidbody;


    void Start()
    {
        rigidbody = GetComponent<Rigidbody>();
        rigidbody.velocity = transform.forward.normalized * speed;
    }

    // Update is called once per frame
    void Update()
    {
        // Despite its name, maxDistance accumulates seconds alive: starting from 0 it reaches 3
        // after three seconds, whatever the speed.
        maxDistance += Time.deltaTime;
        if(maxDistance >= 3)
        {
            Destroy(this.gameObject);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.name == "TrainWalls")
        {
            Destroy(this.gameObject);
        }
        if(collision.collider.gameObject.tag == "Enemy")
        {
            Destroy(this.gameObject);
        }
        if(collision.collider.gameObject.tag == "Enemy")
        {
            Destroy(this.gameObject);
        }
    }

}
