/*
 * Caches the assigned enemy weapon's box collider in Start and switches it on and off through two
 * public methods.
 */
using UnityEngine;

public class DusmandanOyuncuyaCarpısma : MonoBehaviour
{
    BoxCollider carp;
    public GameObject kılıcCarpısma;

    private void Start()
    {
        carp = kılıcCarpısma.GetComponent<BoxCollider>();
    }

    public void Aktiflestir()
    {
        carp.enabled = true;
    }
    public void DevreDısıEt()
    {
        carp.enabled = false;
    }

}
