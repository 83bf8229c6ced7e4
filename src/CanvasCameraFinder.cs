using UnityEngine;

/// <summary>
/// Gets the main camera and assigns it to the canvas
/// </summary>
[RequireComponent(typeof(Canvas))]
public class CanvasCameraFinder : MonoBehaviour
{
	void Awake()
	{
		Camera cam = ObjectFinder.GetCamera();
		Canvas can = GetComponent<Canvas>();
		can.worldCamera = cam;
		// Places the canvas 3 units in front of the camera so 3D objects beyond it can render
		// behind or in front of the UI.
		can.planeDistance = 3;
	}
}
