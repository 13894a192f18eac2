/*
 * Trigger volume that keeps the assigned Animator's "Tail Attack" flag true while an object tagged
 * "Player" is inside, and false after it leaves.
 */
using UnityEngine;

public class TailAttack : MonoBehaviour
{
    public Animator animator;

    
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
            animator.SetBool("Tail Attack",true);
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
            animator.SetBool("Tail Attack", false);
    }
}
