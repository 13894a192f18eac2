/*
 * Switches three box colliders, found by the tags "Tail", "Hands" and "Head", on and off through
 * public Activate/DeActivate pairs. A collider is only live between its two calls.
 */
using UnityEngine;

public class Boss_to_Player_Collider : MonoBehaviour
{
    BoxCollider coll_tail;
    BoxCollider collider_hand;
    BoxCollider collider_head;

    void Start()
    {
        // Each lookup takes the first object carrying the tag. If no object carries it, the
        // chained GetComponent call throws in Start and the later fields stay unset.
        coll_tail = GameObject.FindGameObjectWithTag("Tail").GetComponent<BoxCollider>();
        collider_hand = GameObject.FindGameObjectWithTag("Hands").GetComponent<BoxCollider>();
        collider_head = GameObject.FindGameObjectWithTag("Head").GetComponent<BoxCollider>();
        
    }

    //##############################################Tail############################################
    public void ActivateTail()
    {
        // Until this runs, the tail collider keeps whatever enabled state it was given in the
        // scene.
        coll_tail.enabled = true;
    }
    public void DeActivateTail()
    {
        coll_tail.enabled = false;
    }
    //##############################################Hands############################################
    public void ActivateHands()
    {
        collider_hand.enabled = true;
    }
    public void DeActivateHands()
    {
        collider_hand.enabled = false;
    }
    //##############################################Head############################################
    public void ActivateHaead()
    {
        collider_head.enabled=true;
    }
    public void DeActivateHaead()
    {
        collider_head.enabled=false;
    }
    }
