/*
 * Holds the score in a static field, which lasts across scene loads, and copies it into the text
 * label every frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class Puan : MonoBehaviour
{
    public static int puan;

    public Text puan_text;
    void Start()
    {
        
    }

    
    void Update()
    {
        puan_text.text=puan.ToString();
    }
}
