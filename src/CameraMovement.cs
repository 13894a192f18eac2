/*
 * Locks the cursor and turns the camera's parent about the vertical axis by horizontal mouse
 * movement. Turning stops while the linked Animator's "Olum" flag is set.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    [SerializeField] float mouseSensivity;
    [SerializeField] Transform parent;
    public Animator animator;
    void Start()
    {
        // Replaces any parent assigned in the Inspector with the real transform parent.
        parent = transform.parent;
        Cursor.lockState = CursorLockMode.Locked;
    }

    
    void Update()
    {
        Rotate();
    }

    void Rotate()
    {
        
        // For example, axis 2 at sensitivity 100 and 0.02 s per frame turns 4 degrees.
        float yRotate = Input.GetAxis("Mouse X") * mouseSensivity * Time.deltaTime;

        if (animator.GetBool("Olum"))
        {
            parent.Rotate(Vector3.up, 0f);
        }
        else
            parent.Rotate(Vector3.up, yRotate);
    }
}
