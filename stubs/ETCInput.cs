// Stand-in for the ETCInput touch-controls asset: its sticks feed the same axes as the engine stand-in's Input.
using UnityEngine;

public static class ETCInput
{
    public static void ResetAxis(string axisName) => Input.axes[axisName] = 0f;
}
