/*
 * Menu buttons. Start and replay both load scene 1, and quit closes the application. Start shows
 * the static score held by Puan.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class Menu : MonoBehaviour
{
    public Text text_puan;

    private void Start()
    {
        text_puan.text=Puan.puan.ToString();
    }
    
    public void OyunaBasla()
    {
        SceneManager.LoadScene(1);
    }

    public void OyundanCık()
    {
        Application.Quit();
    }

    public void YenidenOyna()
    {
        SceneManager.LoadScene(1);
    }
}
