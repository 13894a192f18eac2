/*
 * Sits on a trigger volume and turns contact with boss hitboxes into damage. When a collider
 * tagged "HandsDamage", "BodyHitbox" or "HeadHitbox" enters, it sets the HealthManagerBoss damage
 * rate on that collider's parent and raises the parent Animator's "Take Damage" flag. Leaving
 * clears the flag. HealthManagerBoss drains health each frame while the flag stays true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossCollider : MonoBehaviour
{
    GameObject Boss;
    Animator animator;
    private void OnTriggerEnter(Collider other)
    {
        Boss = other.gameObject;
        // This lookup runs for every entering collider, whatever its tag, but the Animator is only
        // used inside the tag branches below.
        animator = Boss.GetComponentInParent<Animator>();

        if (other.gameObject.tag == "HandsDamage")
        {
            // The damage value is set before the flag. HealthManagerBoss subtracts it each second
            // while "Take Damage" is true, not once per hit.
            Boss.GetComponentInParent<HealthManagerBoss>().damage = 5;
            animator.SetBool("Take Damage", true);
        }
        // The three tags give rates of 5, 10 and 20 per second. For example, 2 seconds of contact
        // with "HeadHitbox" removes about 40 health.
        if (other.gameObject.tag == "BodyHitbox")
        {
            Boss.GetComponentInParent<HealthManagerBoss>().damage = 10;
            animator.SetBool("Take Damage", true);
        }
        if (other.gameObject.tag == "HeadHitbox")
        {
            Boss.GetComponentInParent<HealthManagerBoss>().damage = 20;
            animator.SetBool("Take Damage", true);
        }

    }
    /// <summary>
    /// Exit clears the flag for the same three tags, which stops the drain. The damage value is
    /// left as it was.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        Boss = other.gameObject;
        animator = Boss.GetComponentInParent<Animator>();

        if (other.gameObject.tag == "HandsDamage")
        {
            animator.SetBool("Take Damage", false);
        }
        if (other.gameObject.tag == "BodyHitbox")
        {
            animator.SetBool("Take Damage", false);
        }
        if (other.gameObject.tag == "HeadHitbox")
        {
            animator.SetBool("Take Damage", false);
        }

    }
}
