/*
 * Tracks the player's health and health bar. While the Animator's "Hasar Al" flag is set, each
 * frame subtracts the current hasar value, which is reduced by 2 when layer 1 has full weight. At
 * zero or below it plays death and loads scene 3 after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanKontrolcuOyuncu : MonoBehaviour
{

    Animator animator;
    public Image canbarı;
    public float can;
    float maxCan;
    public float hasar;
    public GameObject kılıc;

    void Start()
    {
        // maxCan takes the starting health from the Inspector, so the bar starts full.
        maxCan = can;
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (animator.GetBool("Hasar Al"))
        {
            // KarakterHareketleri sets layer 1's weight while blocking. Below full weight the hit
            // lands in full and the sword collider is switched off. For example, hasar 10 takes 10
            // unblocked and 8 fully blocked.
            if (animator.GetLayerWeight(1) != 1 )
            {
                Hasar(hasar);
                kılıc.GetComponent<BoxCollider>().enabled = false;
            }
            else if(animator.GetLayerWeight(1) == 1)
            {
                Hasar(hasar-2);
            }



        }
        if (can <= 0)
        {
            Olum();
        }
        // When healing goes past the maximum, the maximum is raised on the next frame.
        if (can > maxCan)
        {
            maxCan = can;
        }
    }

    void Hasar(float damage)
    {
        can -= damage;
        canbarı.fillAmount = (can / maxCan);
    }

    /// <summary>
    /// DusmanCanDenetleyici calls this by name through Invoke when an enemy dies.
    /// </summary>
    void Iyles()
    {
        can += 15;
        canbarı.fillAmount = (can / maxCan);
    }




    void Olum()
    {
        animator.SetBool("Olum", true);
        animator.SetLayerWeight(2, 1);
        StartCoroutine(OldumMenuDon());
    }
    IEnumerator OldumMenuDon()
    {
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene(3);
    }
}
