using UnityEngine;

public class CameraMove : MonoBehaviour
{
    GameObject playerObj;
    public Vector3 cameraOffSet;
    public bool cameraGO;
    // Start is called before the first frame update
    void Start()
    {
        cameraGO = true;
        // An object named exactly "Player" must exist, or Update throws.
        playerObj = GameObject.Find("Player");
    }
    public void cameraOF()
    {
        cameraGO = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (cameraGO)
        {
            transform.position = playerObj.transform.position + cameraOffSet;
        }
    }
}
