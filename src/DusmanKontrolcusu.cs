/*
 * Enemy AI driven by two sphere checks against the player layer each frame. Inside sight range but
 * outside attack range, it chases the player with the NavMeshAgent. Inside both, it faces the
 * player and attacks. The "Dusman Goruldu" and "Saldır" flags follow those states, and the gizmos
 * draw both radii when the object is selected.
 */
using UnityEngine;
using UnityEngine.AI;

public class DusmanKontrolcusu : MonoBehaviour
{
    public GameObject oyuncu;
    NavMeshAgent agent;
    [SerializeField] LayerMask yerLayer, oyuncuLayer;
    Animator animator;

    [SerializeField] float gorusMesafesi, attakMesafesi;
    bool oyuncuGorustemi, oyuncuSaldırıMesafesindemi;
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        // The target is found by object name, so the enemy chases whichever object carries that
        // name.
        oyuncu = GameObject.Find("KarakterKontrolcusu");
        animator = GetComponentInChildren<Animator>();
    }
    void Kovala()
    {
        agent.SetDestination(oyuncu.transform.position);
    }
    void Update()
    {
        // If attakMesafesi is at or above gorusMesafesi, the chase branch never runs, because
        // every sighting is also in attack range.
        oyuncuGorustemi = Physics.CheckSphere(transform.position, gorusMesafesi, oyuncuLayer);
        oyuncuSaldırıMesafesindemi = Physics.CheckSphere(transform.position, attakMesafesi, oyuncuLayer);
        // For example, with sight 10 and attack 2, a player at 5 is chased, one at 1.5 is attacked
        // and one at 12 is ignored.
        if (oyuncuGorustemi && !oyuncuSaldırıMesafesindemi)
        {
            Kovala();
            animator.SetBool("Dusman Goruldu",true);
        }
        else
        {
            animator.SetBool("Dusman Goruldu", false);
        }
        if (oyuncuGorustemi && oyuncuSaldırıMesafesindemi)
        {
            agent.transform.LookAt(oyuncu.transform.position);
            Attack();
        }
        else
        {
            animator.SetBool("Saldır", false);
        }
    }

    void Attack()
    {
        // Outside "Saldırı1" the attack starts again, and setting the destination to the enemy's
        // own position halts the agent.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Saldırı1") == false)
        {
            animator.SetBool("Saldır", true);
            animator.SetBool("Dusman Goruldu", true);
            agent.SetDestination(transform.position);
        }

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Saldırı1"))
        {
            agent.transform.position = transform.position;
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, gorusMesafesi);
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, attakMesafesi);

    }

}
