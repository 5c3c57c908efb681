/*
 * Exposes the first TutoCamera to wake as the static Instance, whose camera the tutorial views use
 * for their canvases; destroying it clears Instance.
 */
using UnityEngine;

public class TutoCamera : MonoBehaviour
{
    public static TutoCamera Instance;

    public TutoCamera()
    {
    }

    private void Awake()
    {
        if (Instance == null)
            Instance = this;
    }
    
    public static bool hasInstnace()
    {
        return Instance != null;
    }

    private void OnDestroy()
    {
        Instance = null;
    }
}
