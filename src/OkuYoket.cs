using UnityEngine;

public class OkuYoket : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Each arrow removes itself 1.5 seconds after spawning.
        Destroy(gameObject, 1.5f);
    }
}
