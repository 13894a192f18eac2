using System.Collections.Generic;
using UnityEngine;

public class OyuncuAttack : MonoBehaviour
{
    public List<OyuncuSaldırıSo> kombo;
    float sonTýklamaZamaný;
    float sonKomboBitir;
    int comboSayacý;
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
            Saldýr();
        }
        // Not on a click's frame: the animator still reports the clip the click has just replaced.
        else
            SaldýrýCýk();
    }

    void Saldýr()
    {
        // Clicks are ignored for 0.5 seconds after a combo ends.
        if (Time.time - sonKomboBitir > 0.5f && comboSayacý <= kombo.Count)
        {
            // A click in time cancels the pending reset, so the combo carries on.
            CancelInvoke("KomboBitir");

            // Clicks closer than 0.2 seconds apart do not advance the combo.
            if (Time.time - sonTýklamaZamaný >= 0.2f)
            {
                animator.runtimeAnimatorController = kombo[comboSayacý].animatorOv as RuntimeAnimatorController;
                animator.Play("Saldır", 0, 0);
                comboSayacý++;

                sonTýklamaZamaný = Time.time;

                // Wraps after the last entry; with 3 entries the counter goes 1, 2, then 0.
                if (comboSayacý + 1 > kombo.Count)
                {
                    comboSayacý = 0;
                }
            }
        }
    }
    void SaldýrýCýk()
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
        comboSayacý = 0;
        sonKomboBitir = Time.time;
    }
}
