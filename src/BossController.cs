/*
 * Holds a player reference and caches the child Animator. HealthManagerBoss disables this
 * component when the boss dies.
 */
using UnityEngine;

public class BossController : MonoBehaviour
{
    public GameObject Player;

    Animator animator;
    void Start()
    {
        animator = GetComponentInChildren<Animator>();
    }

    void Update()
    {
        
    }
}
