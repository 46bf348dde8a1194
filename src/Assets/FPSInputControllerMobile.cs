using UnityEngine;

// The player's touch controller; onZoomEnd leaves the scope.
public class FPSInputControllerMobile : MonoBehaviour
{
    public Camera playerCamera;
    public float normalFieldOfView = 60f;

    public void onZoomEnd()
    {
        playerCamera.fieldOfView = normalFieldOfView;
    }
}
