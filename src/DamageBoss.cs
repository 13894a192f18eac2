/*
 * Holds a Controller reference. Its Start, Update and trigger handler are empty.
 */
using UnityEngine;

public class DamageBoss : MonoBehaviour
{
    public GameObject Controller;
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
       
    }
}
