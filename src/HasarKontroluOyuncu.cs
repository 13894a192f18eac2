/*
 * Plays the player's hit reaction. When "Hasar Al" is set, it swaps in an override controller from
 * hasar, restarts "OyuncuHasar" and clears the flag on the same frame. Otherwise, once a clip
 * tagged "Hasar" passes 90%, HasarBitir is queued one second later; it resets the index and starts
 * a 0.2 s cool-down.
 */
using System.Collections.Generic;
using UnityEngine;

public class HasarKontroluOyuncu : MonoBehaviour
{
    public List<HasarOyuncuSo> hasar;
    float sonHasarZamanı;
    float sonHasarSonu;
    int HasarSayısı;

    CapsuleCollider kapsul;
    Animator animator;
    private void Start()
    {
        animator = GetComponent<Animator>();
        kapsul = GetComponent<CapsuleCollider>();
    }


    void Update()
    {
        if (animator.GetBool("Hasar Al"))
        {
            
            Hasar();
            animator.SetBool("Hasar Al", false);
        }
        // Not on a hit's frame: the animator still reports the clip that the hit has just replaced.
        else
            HasardanCık();
    }

    void Hasar()
    {
        // Two 0.2 s windows gate each hit. For example, if HasarBitir ran at 3.0, a hit at 3.1 is
        // ignored and one at 3.3 plays. A hit at 3.4 is then dropped because sonHasarZamanı is
        // 3.3.
        if (Time.time - sonHasarSonu > 0.2f && HasarSayısı <= hasar.Count)
        {
            // A new hit cancels any pending reset, so it can't fire in the middle of a run of
            // hits.
            CancelInvoke("HasarBitir");
            if (Time.time - sonHasarZamanı >= 0.2f)
            {
                animator.runtimeAnimatorController = hasar[HasarSayısı].animatorOv;
                // Restarting at time 0 replays the reaction even if that state is already playing.
                animator.Play("OyuncuHasar", 0, 0f);
                
                sonHasarZamanı = Time.time;
                if (HasarSayısı > hasar.Count)
                {
                    HasarSayısı = 0;
                }
            }
        }
    }
    void HasardanCık()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("Hasar") && !IsInvoking("HasarBitir"))
                Invoke("HasarBitir", 1);
        }
    }
    void HasarBitir()
    {
        HasarSayısı = 0;
        sonHasarSonu = Time.time;
    }
}
