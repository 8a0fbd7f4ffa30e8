/*
 * Handles player input each frame. It turns playerObj toward the mouse point on the ground plane,
 * moves with WASD, and on left click spawns a Bullet prefab at FirePoint, which BulletScript then
 * propels.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float movementSpeed;
    public GameObject camera;
    public GameObject playerObj;
    public GameObject Bullet;
    public GameObject FirePoint;
    public float waitTime;

    // Update is called once per frame
    void Update()
    {
        // A horizontal plane at the player's height; the mouse ray's hit on it gives the point to
        // face.
        Plane RotatePlane = new Plane(Vector3.up, transform.position);
        Ray ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
        float hitDist = 0f;

        if(RotatePlane.Raycast(ray,out hitDist))
        {
            Vector3 targetPoint = ray.GetPoint(hitDist);
            Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position);
            targetRotation.x = 0;
            targetRotation.z = 0;
            // The factor 7 * deltaTime covers about 12% of the remaining turn per frame at 60 fps,
            // easing the turn.
            playerObj.transform.rotation = Quaternion.Slerp(playerObj.transform.rotation, targetRotation, 7f * Time.deltaTime);
        }
        if(Input.GetKey(KeyCode.W))
        {
            // Translate moves along this object's own axes, while the mouse rotation is applied to
            // playerObj.
            transform.Translate(Vector3.forward * movementSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(Vector3.left * movementSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(Vector3.back * movementSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.Translate(Vector3.right * movementSpeed * Time.deltaTime);
        }
        if(Input.GetMouseButtonDown(0))
        {
            Shoot();
        }
    }
    void Shoot()
    {
        Instantiate(Bullet, FirePoint.transform.position, FirePoint.transform.rotation);
        Debug.Log("create bullet");
    }
}
