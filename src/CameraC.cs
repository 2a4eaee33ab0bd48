/*
 * Adds a camera on Awake, then in Start makes it orthographic with half-height SceneC.SC.Ratio,
 * placed at y Ratio so the view's bottom edge is y 0.
 */
using UnityEngine;

public class CameraC : MonoBehaviour
{
    public void Awake()
    {
        gameObject.AddComponent<Camera>();
    }

    public void Start()
    {
        camera.backgroundColor = new Color(.75f, .75f, .75f);
        camera.farClipPlane = 20;
        camera.nearClipPlane = 0;
        camera.orthographic = true;
        camera.orthographicSize = SceneC.SC.Ratio;

        transform.position = new Vector3(
            4, SceneC.SC.Ratio, -19);
    }
}
