using UnityEngine;

public class Destory : MonoBehaviour
{
    public float lifeTime = 2.5f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void Awake()
    {
        // Scheduled on Awake, so the object lives lifeTime seconds (2.5) from creation.
        Destroy(gameObject, lifeTime);  
    }

}
