using UnityEngine;

// The minimap: its camera shows radarDistance around the player.
public class MapCanvasController : MonoBehaviour
{
    public float radarDistance = 10f;
    public Camera mapCamera;

    void Update()
    {
        mapCamera.orthographicSize = radarDistance;
    }
}
