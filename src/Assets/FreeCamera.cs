using UnityEngine;

// Free camera for inspecting the scene
// Move using WASD or arrow keys

public class FreeCamera : MonoBehaviour
{
    // Regular speed
    public float Speed = 10f;

    /// <summary>
    /// Initialization
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Called once per frame
    /// </summary>
    void Update()
    {
        // Shift doubles the speed. Scaling by deltaTime keeps movement in units per second
        // whatever the frame rate.
        float speedMultiplier = 1;

        // Double the speed while shift is held
        if (Input.GetKey(KeyCode.LeftShift))
            speedMultiplier = 2;

        // Use keyboard to change velocity
        transform.position += (transform.forward * Input.GetAxis("Vertical") + transform.right * Input.GetAxis("Horizontal")) * Speed * speedMultiplier * Time.deltaTime;
    }
}
