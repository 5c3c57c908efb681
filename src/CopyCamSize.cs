using UnityEngine;

public class CopyCamSize : MonoBehaviour
{

    public Camera cam;
    private Camera _myCam;
    
    // Use this for initialization
    void Start()
    {
        _myCam = camera;
    }

    // Update is called once per frame
    void Update()
    {
        if (cam != null)
        {
            // Copied every frame so this camera follows zoom changes on cam.
            _myCam.orthographicSize = cam.orthographicSize;
        }
    }
}
