using System.Collections;
using UnityEngine;

/// <summary>
/// Obstacle: for a few seconds only the cube's edges show, its faces dark and the background frozen.
/// </summary>
public class ViewEdges : MonoBehaviour
{
    public GameObject edges;
    public Renderer cubeRenderer;
    /// <summary>
    /// Seconds of scaled time the view lasts.
    /// </summary>
    public float duration = 3f;

    private IEnumerator viewEdges;

    public void ActivateViewEdges()
    {
        GameManager.Instance.GetComponent<GradientColorChanger>().SetIsBlackMechanicOn(true);
        edges.SetActive(true);
        cubeRenderer.material.color = Color.black;
        viewEdges = EndViewEdges();
        StartCoroutine(viewEdges);
    }

    public void DesactivateViewEdges()
    {
        if (viewEdges != null)
        {
            StopCoroutine(viewEdges);
            viewEdges = null;
        }
        GameManager.Instance.GetComponent<GradientColorChanger>().SetIsBlackMechanicOn(false);
        edges.SetActive(false);
        cubeRenderer.material.color = Color.white;
    }

    IEnumerator EndViewEdges()
    {
        yield return new WaitForSeconds(duration);
        // This routine has ended: nothing left to stop.
        viewEdges = null;
        DesactivateViewEdges();
    }
}
