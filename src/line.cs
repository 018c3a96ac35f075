using UnityEngine;


[ExecuteInEditMode]
public class line : MonoBehaviour
{
    public Transform objectA;
    public Transform objectB;

    private Vector3 m_Position = new Vector3(1, 1, 1);
    public Vector3 Position { get { return m_Position; } }
    // Start is called before the first frame update
    void Start()
    {
        GameObject pA = GameObject.Find("Point");
        pointA pointScript = pA.GetComponent<pointA>();
    }
    /// <summary>
    /// Moves the object named pointB onto pointA. Both names must exist in the scene, or this
    /// throws.
    /// </summary>
    public void LineChange()
    {
        var pPos = GameObject.Find("pointA").transform.position;
        GameObject.Find("pointB").transform.position = pPos;

    }

    // Update is called once per frame
    void Update()
    {

    }
}
