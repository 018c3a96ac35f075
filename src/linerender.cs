using UnityEngine;


[ExecuteInEditMode]
public class linerender : MonoBehaviour
{
    public Transform[] points;
    public LineRenderer lineRenderer;

    // Start is called before the first frame update
    void Start()
    {
        lineRenderer.positionCount = points.Length;
    }

    // Update is called once per frame
    void Update()
    {
        // Count and positions are refreshed every frame, in edit mode too, so moving any point
        // updates the line.
        lineRenderer.positionCount = points.Length;
        for (int i = 0; i < points.Length; i++)
        {
            lineRenderer.SetPosition(i, points[i].position);
        }

    }
}
