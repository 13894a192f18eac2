using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks an override controller for each enemy hit reaction and replays the "Damage" state.
/// </summary>
public class HasarKontrolcuDusman : MonoBehaviour
{
    public List<DamageEnemySo> hasar;
    float sonHasarZaman;
    float sonHasarSonu;
    int HasarSayısı;
    Animator animator;

    private void Start()
    {
        animator = GetComponent<Animator>();
    }

   
    void Update()
    {
        if (animator.GetBool("Hasar Al"))
            Hasar();
        // Not while hit: the animator still reports the clip that a new hit has just replaced.
        else
            HasarCık();
    }

    void Hasar()
    {
        // The first hit after a reaction ends needs a 0.2 s gap. HasarSayısı never increases, so
        // hasar[0] is always the one used.
        if (Time.time - sonHasarSonu > 0.2f && HasarSayısı <= hasar.Count)
        {
            CancelInvoke("HasarBitir");
            // Restarting the clip at most every 0.2 s stops a held flag from freezing it on frame
            // zero.
            if (Time.time - sonHasarZaman >= 0.2f)
            {
                animator.runtimeAnimatorController = hasar[HasarSayısı].animatorOv;
                animator.Play("Damage", 0, 0f);

                sonHasarZaman = Time.time;
                if (HasarSayısı > hasar.Count)
                {
                    HasarSayısı = 0;
                }
            }
        }
    }
    void HasarCık()
    {
        // Past 90% of a clip tagged "Damage", HasarBitir is scheduled one second later to reset
        // the sequence, once: no other is queued while one is pending.
        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("Damage") && !IsInvoking("HasarBitir"))
                Invoke("HasarBitir", 1);
        }
    }
    void HasarBitir()
    {
        HasarSayısı = 0;
        sonHasarSonu = Time.time;
    }
}
