/*
 * Trigger volume that keeps the assigned Animator's "Fly" flag true while an object tagged
 * "Player" is inside, and clears it when that object leaves. transformer is not used here.
 */
using UnityEngine;

public class Boss_Under : MonoBehaviour
{
    public Animator animator;

    public GameObject transformer;
    void Start()
    {
        
    }


    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
            animator.SetBool("Fly",true);
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
            animator.SetBool("Fly", false);
    }
}
