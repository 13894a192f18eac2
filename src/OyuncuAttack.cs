using System.Collections.Generic;
using UnityEngine;

public class OyuncuAttack : MonoBehaviour
{
    public List<OyuncuSaldırıSo> kombo;
    float sonTıklamaZamanı;
    float sonKomboBitir;
    int comboSayacı;
    Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponentInChildren<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Saldır();
        }
        // Not on a click's frame: the animator still reports the clip the click has just replaced.
        else
            SaldırıCık();
    }

    void Saldır()
    {
        // Clicks are ignored for 0.5 seconds after a combo ends.
        if (Time.time - sonKomboBitir > 0.5f && comboSayacı <= kombo.Count)
        {
            // A click in time cancels the pending reset, so the combo carries on.
            CancelInvoke("KomboBitir");

            // Clicks closer than 0.2 seconds apart do not advance the combo.
            if (Time.time - sonTıklamaZamanı >= 0.2f)
            {
                animator.runtimeAnimatorController = kombo[comboSayacı].animatorOv;
                animator.Play("Saldır", 0, 0);
                comboSayacı++;

                sonTıklamaZamanı = Time.time;

                // Wraps after the last entry; with 3 entries the counter goes 1, 2, then 0.
                if (comboSayacı + 1 > kombo.Count)
                {
                    comboSayacı = 0;
                }
            }
        }
    }
    void SaldırıCık()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("Saldır") && !IsInvoking("KomboBitir"))
            {
                // Schedules the combo reset 1 second after an attack clip passes 90%, once.
                Invoke("KomboBitir", 1);
            }
        }
    }
    void KomboBitir()
    {
        comboSayacı = 0;
        sonKomboBitir = Time.time;
    }
}
