/*
 * Trigger that raises the child Animator's "Hasar Al" flag on an entering object tagged "Enemy"
 * and plays a hit sound; leaving clears the flag. DusmanCanDenetleyici reads that flag to drain
 * the enemy's health.
 */
using UnityEngine;

public class DusmanCarpısma : MonoBehaviour
{
    GameObject Dusman;
    Animator animator;
    AudioSource source;
    public AudioClip clip;
    void Start()
    {
        source=GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other)
    {
        Dusman = other.gameObject;
        // This lookup runs for every entering collider, but the Animator is only used in the Enemy
        // branch.
        animator = Dusman.GetComponentInChildren<Animator>();
        if (other.gameObject.tag == "Enemy")
        { 
                animator.SetBool("Hasar Al",true);
               source.PlayOneShot(clip);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        Dusman = other.gameObject;
        animator = Dusman.GetComponentInChildren<Animator>();
        if (other.gameObject.tag == "Enemy")
        {
            animator.SetBool("Hasar Al", false);
        }
    }
}
