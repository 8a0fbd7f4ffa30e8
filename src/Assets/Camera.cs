/*
 * Follows the player each frame from a fixed offset, easing toward it with SmoothDamp.
 */
using UnityEngine;

public class Camera : MonoBehaviour
{
    public Transform player;
    public float height;
    public float smooth = 0.3f;

    Vector3 velocity = Vector3.zero;


    // Update is called once per frame
    void Update()
    {
        Vector3 destination = new Vector3();
        destination.x = player.position.x;
        // For a player at (2, 0, 10) and height 10 the target is (2, 10, 3), seven units behind on
        // z.
        destination.z = player.position.z -7;
        destination.y = player.position.y + height;
        transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, smooth);
    }
}
