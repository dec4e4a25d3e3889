using UnityEngine;

/// <summary>
/// The rope on its parent object: every frame its LineRenderer is drawn through the rope's
/// segments (the children, in order). A new ropeMaterial is put on the line when it is set, so a
/// material put straight on the LineRenderer (testWay5, actinoerythrin) stays until then.
/// DestroyObj (define) removes the segments at the goal, which leaves the line with no points.
/// </summary>
public class UseLineRenderer : define
{
    public Material ropeMaterial;//绳子材质
    private Material lineMaterial;
    private LineRenderer line;

    void Start()
    {
        line = GetComponent<LineRenderer>();
        lineMaterial = ropeMaterial;
    }

    void Update()
    {
        if (ropeMaterial != lineMaterial)
        {
            line.material = ropeMaterial;
            lineMaterial = ropeMaterial;
        }
        line.positionCount = transform.childCount;
        for (int i = 0; i < transform.childCount; i++)
        {
            line.SetPosition(i, transform.GetChild(i).position);
        }
    }
}
