/*
 * Trigger that acts on an entering object tagged "Player". It raises that object's child
 * Animator's "Hasar Al" flag and sets its CanKontrolcuOyuncu hasar to verilenHasar; exit clears
 * the flag. CanKontrolcuOyuncu subtracts that value on each frame the flag is set.
 */
using UnityEngine;

public class DusmandanOyuncuyaHasarVerici : MonoBehaviour
{
    GameObject Oyuncu;
    Animator animator;
    public float verilenHasar;


    private void OnTriggerEnter(Collider other)
    {
        Oyuncu = other.gameObject;
        animator = Oyuncu.GetComponentInChildren<Animator>();
        if (other.gameObject.tag == "Player")
        {
            animator.SetBool("Hasar Al", true);
            Oyuncu.GetComponent<CanKontrolcuOyuncu>().hasar = verilenHasar;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        Oyuncu = other.gameObject;
        animator = Oyuncu.GetComponentInChildren<Animator>();
        if (other.gameObject.tag == "Player")
        {
            animator.SetBool("Hasar Al", false);
        }
    }
}
