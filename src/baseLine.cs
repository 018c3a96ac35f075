/*
 * Draws a line through the points array, refreshing every frame in edit mode too; pointEnd writes
 * one vertex and puts the next at the player.
 */
using UnityEngine;


[ExecuteInEditMode]
public class baseLine : MonoBehaviour
{
    public Transform[] points;
    public LineRenderer lineRenderer;
    public int lastPoint;
    public GameObject playerPos;
    // Start is called before the first frame update
    void Start()
    {
        lineRenderer.positionCount = points.Length;
    }

    // Update is called once per frame
    void Update()
    {
        lineRenderer.positionCount = points.Length;
        for (int i = 0; i < points.Length; i++)
        {
            lineRenderer.SetPosition(i, points[i].position);
        }

    }
    /// <summary>
    /// Both indices must be within positionCount, and Update rewrites every vertex from points on
    /// the next frame.
    /// </summary>
    public void pointEnd(Vector3 posPoint)
    {
        lineRenderer.SetPosition(lastPoint, posPoint);
        lastPoint++;
        lineRenderer.SetPosition(lastPoint, playerPos.transform.position);
    }
}
