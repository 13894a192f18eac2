using UnityEngine;

/// <summary>
/// Eases the blend-tree parameters HızX and HızY toward the walk or run limit instead of jumping
/// straight to it.
/// </summary>
public class animasyonlar : MonoBehaviour
{
    /// <summary>
    /// Acceleration per second. With the default 2, reaching the run limit of 2 from rest takes
    /// about one second.
    /// </summary>
    public float hızlanıs = 2f;
    public float yavaslama = 2f;
    public float maxyurumehız = 0.5f;
    public float maxkosmahız = 2f;
    Animator animator;

    private float hızx, hızy;
    void Start()
    {
        animator = GetComponent<Animator>();
    }
    private void Update()
    {
        Hareket();
    }

    void Hareket()
    {
        bool w = Input.GetKey(KeyCode.W);
        bool a = Input.GetKey(KeyCode.A);
        bool s = Input.GetKey(KeyCode.S);
        bool d = Input.GetKey(KeyCode.D);
        bool shift = Input.GetKey(KeyCode.LeftShift);
        // Both axes use this limit x. It is 2 while Shift is held and 0.5 otherwise.
        float x;
        if (shift)
            x = maxkosmahız;
        else
            x = maxyurumehız;

        if (a && hızx > -x)
        {
            hızx -= Time.deltaTime * hızlanıs;
        }//x Hızı bu if bloğu ilə hızlanır
        if (d && hızx < x)
        {
            hızx += Time.deltaTime * hızlanıs;
        }

        // Each axis decays toward zero when its key is released. Releasing Shift also brings it
        // down from the run limit to the walk limit.
        if (!a && hızx < 0)
        {
            hızx += Time.deltaTime * yavaslama;
        }//x Hızı bu if bloğu ilə yavaşlayır
        if (!d && hızx > 0)
        {
            hızx -= Time.deltaTime * yavaslama;
        }
        if (!a && !d)
        {
            // Snaps small values to zero so the blend tree rests exactly on idle.
            if (hızx != 0 && hızx > -.05f && hızx < .05f)
                hızx = 0;
        }//x hızı 0'lamış olur

        // While running, overshooting the limit clamps at once. A speed left above the walk limit
        // after Shift is released instead slows down gradually.
        if (a & shift && hızx < -x)
        {
            hızx = -x;//run
        }
        else if (a && hızx < -x)
        {
            hızx += Time.deltaTime * yavaslama;//yürürken olan yavaşlama
            // When the value lands within 0.05 past the limit, it is pinned to the limit so it
            // does not hover just outside.
            if (hızx < -x && hızx > -x - .05f)
                hızx = -x;

        }
        else if (a && hızx > -x && hızx < -x + .05f)
            hızx = -x;//x hızının maksimum hızdan kesin 0 olmasın sağlar

        if (d & shift && hızx > x)
        {
            hızx = x;//run
        }
        else if (d && hızx > x)
        {
            hızx -= Time.deltaTime * yavaslama;//yürürken olan yavaşlama
            if (hızx > x && hızx < x + .05f)
                hızx = x;
        }
        else if (d && hızx < x && hızx > x - .05f)
            hızx = x;//x hızının maksimum hızdan kesin 0 olmasın sağlar




        //hız y

        if (s && hızy > -x)
        {
            hızy -= Time.deltaTime * hızlanıs;
        }//y Hızı bu if bloğu ilə hızlanır
        if (w && hızy < x)
        {
            hızy += Time.deltaTime * hızlanıs;
        }

        if (!s && hızy < 0)
        {
            hızy += Time.deltaTime * yavaslama;
        }//y Hızı bu if bloğu ilə yavaşlayır
        if (!w && hızy > 0)
        {
            hızy -= Time.deltaTime * yavaslama;
        }
        if (!s && !w && hızy != 0 && hızy > -.05f && hızy < .05f)
            hızy = 0;




        // The y axis follows the same rules as x, with S for negative and W for positive.
        if (s & shift && hızy < -x)
        {
            hızy = -x;//run
        }
        else if (s && hızy < -x)
        {
            hızy += Time.deltaTime * yavaslama;//yürürken olan yavaşlama
            if (hızy < -x && hızy > -x - .05f)
                hızy = -x;

        }
        else if (s && hızy > -x && hızy < -x + .05f)
            hızy = -x;

        if (w & shift && hızy > x)
        {
            hızy = x;//run
        }
        else if (w && hızy > x)
        {
            hızy -= Time.deltaTime * yavaslama;//yürürken olan yavaşlama
            if (hızy > x && hızy < x + .05f)
                hızy = x;
        }
        else if (w && hızy < x && hızy > x - .05f)
            hızy = x;




        // These parameter names must match the Animator Controller exactly.
        animator.SetFloat("HızX", hızx);
        animator.SetFloat("HızY", hızy);
    }

}
