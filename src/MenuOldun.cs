/*
 * Menu buttons that load scene 1 or quit the application. Start unlocks the cursor that
 * CameraMovement locks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class MenuOldun : MonoBehaviour
{
    private void Start()
    {
        Cursor.lockState = CursorLockMode.None;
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
