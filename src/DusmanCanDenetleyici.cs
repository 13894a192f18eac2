/*
 * Enemy health. Each frame it turns both bar images to face the camera and drains 15 health per
 * second while the Animator's "Hasar Al" flag is set. At zero it disables the enemy's AI and
 * colliders. The first frame at zero also heals the player by 15 and adds 10 to the static score,
 * with oldu making that happen once.
 */
using UnityEngine;
using UnityEngine.UI;

public class DusmanCanDenetleyici : MonoBehaviour
{
    Animator animator;
    float can;
    public Image canbarı;
    public Image canbarı_kırmızı;
    public float max_can;
    [SerializeField] Camera cam;

    public GameObject oyuncu;
    [SerializeField] GameObject kontrolcu;

    bool oldu=false;

    void Start()
    {
        can = max_can;
        animator = GetComponent<Animator>();
        // The player is found by object name, so if no object has that name, oyuncu stays null.
        oyuncu = GameObject.Find("Chr_FantasyHero_Preset_105");
    }

    void Update()
    {

        // Copying the camera rotation keeps the world-space bars facing the view.
        canbarı.transform.rotation = cam.transform.rotation;
        canbarı_kırmızı.transform.rotation = cam.transform.rotation;
        if (animator.GetBool("Hasar Al"))
        {
            // Takes 15 damage a second while the flag is set.
            HasarAl(15 * Time.deltaTime);
        }
        if (can <= 0)
        {
            // Death repeats every frame while health is at or below zero. Setting the same flags
            // again changes nothing.
            Death();
            
        }
        if (can <= 0&&oldu==false)
        {
            // Invoke reaches the private Iyles by name, with no delay.
            oyuncu.GetComponent<CanKontrolcuOyuncu>().Invoke("Iyles",0);
            Puan.puan += 10;
            oldu = true;
        }
    }

    void HasarAl(float hasar)
    {
        can -= hasar;
        canbarı.fillAmount = (can / max_can);
    }
    void Death()
    {
        
        animator.SetLayerWeight(1, 1);
        kontrolcu.GetComponent<DusmanKontrolcusu>().enabled = false;
        animator.SetBool("Olum", true);
        animator.SetBool("Saldır", false);

        canbarı.enabled = false;
        canbarı_kırmızı.enabled = false;
        kontrolcu.GetComponent<CapsuleCollider>().enabled = false;
        kontrolcu.GetComponentInChildren<BoxCollider>().enabled = false;
    }
}
