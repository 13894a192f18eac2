using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boss health. Damage is a rate per second, applied while the animator flag is set, so the total
/// taken grows with contact time.
/// </summary>
public class HealthManagerBoss : MonoBehaviour
{
    Animator animator;
    float health;
    public Image healtbar;
    public Image healtbar_red;
    public float max_health;
    
    [SerializeField] GameObject controller;
    public float damage;
    private void Start()
    {
        // max_health must be above zero, or the fill amount becomes NaN or infinite.
        health = max_health;
        animator = GetComponent<Animator>();
    }

    private void Update()
    {
        if (animator.GetBool("Take Damage"))
        {
            TakeDamage(damage * Time.deltaTime);
        }
        // Death runs again on every frame once health is at or below zero. Each call only sets the
        // same state again.
        if (health <= 0)
        {
            Death();
        }
       
    }
     void TakeDamage(float damage)
    {
        health -= damage;
        healtbar.fillAmount = health / max_health;
    }

    void Death()
    {

        // Layer 1 must hold the death pose for this to show.
        animator.SetLayerWeight(1, 1);
        controller.GetComponent<BossController>().enabled = false;
        animator.SetBool("Death", true);
        animator.SetBool("Attack", false);

        healtbar.enabled = false;
        healtbar_red.enabled = false;
        

        // Only the first BoxCollider in the children is turned off.
        GetComponentInChildren<BoxCollider>().enabled = false;
    }

}
