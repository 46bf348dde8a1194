/*
 * Sets AudioManager's waterSound flag while this object overlaps a collider tagged Water, and
 * clears it on exit.
 */
using UnityEngine;

public class WaterSound : MonoBehaviour {
    public void OnTriggerEnter(Collider col)
    {
        if (col.tag.Equals("Water"))
        {
            AudioManager.Instance.waterSound = true;
        }
    }
    public void OnTriggerExit(Collider col)
    {
        if (col.tag.Equals("Water"))
        {
            AudioManager.Instance.waterSound = false;
        }
    }
}
