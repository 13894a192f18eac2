/*
 * Moves the player through a CharacterController. WASD gives direction, Shift picks run or walk
 * speed, and gravity pulls down. Horizontal motion freezes while attacking on the ground, while
 * hit or blocking, and after death. Holding the right mouse button raises animator layer 1's
 * weight and turns an incoming hit into a "Blokla" trigger. Escape switches the time scale between
 * 0 and 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KarakterHareketleri : MonoBehaviour
{

    /// <summary>
    /// hareketHızı is overwritten by yurumeHızı or KosmaHızı whenever the player is grounded and
    /// moving. Its Inspector value only matters until the first step.
    /// </summary>
    [SerializeField] float hareketHızı, yurumeHızı, KosmaHızı;
    [SerializeField] bool Yerde;
    [SerializeField] float yerMesafe;
    [SerializeField] LayerMask yerMaskesi;
    [SerializeField] float yercekimi;
    [SerializeField] float zıplamaYuksekligi;
    AudioSource source;
    public AudioClip clip;
    /// <summary>
    /// asd is the current block weight, kept between 0 and 1.
    /// </summary>
    public float asd;
    public Vector3 hareketYon;
    Vector3 hız;

    CharacterController karakterKontrolcusu;
    Animator animator;

    public bool zHareketArtı, zHareketEksi, xHareketArtı, xHareketEksi;
    void Start()
    {
        karakterKontrolcusu = GetComponent<CharacterController>();
        animator = GetComponentInChildren<Animator>();
        source=GetComponent<AudioSource>();

        source.PlayOneShot(clip);

    }

    void Update()
    {
        Hareket();
        Blok();
        
        // The second check is an else-if, so one press either pauses or resumes, never both in the
        // same frame.
        if(Input.GetKeyDown(KeyCode.Escape)&&Time.timeScale==1)
        {
            Time.timeScale=0;
        }
        else if(Input.GetKeyDown(KeyCode.Escape)&&Time.timeScale==0)
        {
            Time.timeScale=1;
        }
    }

    void Hareket()
    {

        // The player counts as grounded when any collider in yerMaskesi overlaps a sphere of
        // radius yerMesafe at the object's origin.
        Yerde=Physics.CheckSphere(transform.position, yerMesafe, yerMaskesi);
        zHareketArtı = Input.GetKey(KeyCode.W);
        zHareketEksi = Input.GetKey(KeyCode.S);
        // The result is -1, 0 or 1, and W and S held together cancel to 0.
        float zHareket = System.Convert.ToInt32(zHareketArtı) - System.Convert.ToInt32(zHareketEksi);

        xHareketArtı = Input.GetKey(KeyCode.D);
        xHareketEksi = Input.GetKey(KeyCode.A);
        float xHareket = System.Convert.ToInt32(xHareketArtı) - System.Convert.ToInt32(xHareketEksi);



        // Input is scaled by the speed chosen on an earlier frame. TransformDirection then turns
        // it by the character's rotation, so W moves along the facing.
        hareketYon = new Vector3(xHareket * hareketHızı, hareketYon.y, zHareket * hareketHızı);
        hareketYon = transform.TransformDirection(hareketYon);
        if (Yerde)
        {
            
            animator.SetBool("Zıpla", false);
            animator.SetBool("Dus", false);
            // Vertical speed is reset to -2 while grounded, so it does not keep building up from
            // gravity and the controller stays pressed to the floor.
            hız.y = -2;
            // Shift with S held matches neither branch, so backing up keeps the speed that was set
            // before.
            if (hareketYon!=Vector3.zero&&!Input.GetKey(KeyCode.LeftShift))
            {
                Yuru();
            }
            else if (hareketYon!=Vector3.zero&&Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.S))
            {
                Kos();
            }
            else if(hareketYon==Vector3.zero)
            {
                Idle();
            }

        }

        // For example, yercekimi -9.81 at 0.02 s adds about -0.2 per frame. On the ground the -2
        // reset above limits how far it builds.
        hız.y += yercekimi * Time.deltaTime;
        
        if(Input.GetMouseButton(0)&&Yerde)
        {
            hareketYon.x=0;
            hareketYon.z=0;
        }
        // Layer 1 is the block layer driven by Blok. At full weight, or while hit, the player
        // can't move sideways or forward.
        if(animator.GetBool("Hasar Al")||animator.GetLayerWeight(1)==1)
        {
            hareketYon.x = 0;
            hareketYon.z = 0;
        }
        // Death also zeroes vertical speed, so the body stops falling.
        if(animator.GetBool("Olum"))
        {
            hareketYon.x = 0;
            hareketYon.z = 0;
            hız.y = 0;
        }
        // Vertical and horizontal motion go through separate Move calls, each scaled by frame
        // time.
        karakterKontrolcusu.Move(hız*Time.deltaTime);
        karakterKontrolcusu.Move(hareketYon * Time.deltaTime);
    }
    void Idle()
    {

    }
    void Yuru()
    {
        hareketHızı = yurumeHızı;
    }
    void Kos()
    {
        hareketHızı = KosmaHızı;
    }
    void Blok()
    {
        if (Input.GetMouseButton(1))
        {
            // The weight rises at 15 per second and falls at 5, so it fills in about 0.07 s and
            // empties in 0.2 s.
            asd += 15*Time.deltaTime;
            if (asd >1)
            {
                asd = 1;
            }
            animator.SetLayerWeight(1,asd);
            // While the button is held, an incoming hit flag is replaced by the "Blokla" trigger.
            if(animator.GetBool("Hasar Al"))
            { 
                    animator.SetBool("Hasar Al", false);
                    animator.SetTrigger("Blokla");
             }

        }
        else
        {
            asd -= 5*Time.deltaTime;
            if (asd < 0)
            {
                asd = 0;
            }
            animator.SetLayerWeight(1, asd);
           
        }
        

    }
}
