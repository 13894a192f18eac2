/*
 * Public methods that switch the assigned sword object's box collider on and off and play a clip.
 * The AudioSource is fetched on each Ses call. CharaterController is not used here.
 */
using UnityEngine;

public class KılıcCarpısmaAktiflestir : MonoBehaviour
{
    
   
    public GameObject KılıcCarpısma;
    public GameObject CharaterController;
    AudioSource source;
    public AudioClip clip;

    public void Aktiflestir()
    {
        KılıcCarpısma.GetComponent<BoxCollider>().enabled = true;
    }

    public void DevreDısıBırak()
    {
        KılıcCarpısma.GetComponent<BoxCollider>().enabled = false;

    }
    public void Ses()
    {
        source=GetComponent<AudioSource>();
        source.PlayOneShot(clip);
    }

}
