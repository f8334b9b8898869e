/*
 * A draggable on-screen stick. A press starts a drag, dragging moves the knob up to radius away
 * from its rest position, and release snaps it back. GetPosition reports the offset scaled so that
 * full deflection has length 1. On Android and iPhone, touches are tracked by finger id, and only
 * a touch that begins on this object's collider starts a drag. On other platforms the left mouse
 * button drives the same three handlers.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour 
{
    /// <summary>
    /// Rest position captured in Start; every offset is measured from it.
    /// </summary>
    Vector3 oldPosition;
    public float radius = 3;
    public GameObject cameraObject;
    Camera _camera;

    //Priviate
    float dist;
    Vector3 v3Offset;
    Plane plane;
    float distanceOffset;
    /// <summary>
    /// -1 means no finger owns the stick; it is compared with the integer touch ids.
    /// </summary>
    float fingerId = -1;
    Ray ray;
    RaycastHit hit;
    void Start() 
    {
        oldPosition = transform.position;
        _camera = cameraObject.GetComponent<Camera>();
    }

    void Update()
    {
	
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                 ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
                if (Input.GetTouch(i).phase == TouchPhase.Began && Physics.Raycast(ray, out hit) && hit.collider != null && hit.collider.transform == transform)
                {
                    fingerId = Input.GetTouch(i).fingerId;
                    OnMouseDownEvent(Input.GetTouch(i).position);
                }
                if (Input.GetTouch(i).phase == TouchPhase.Moved)
                {
                    // Only the finger that began on the stick moves it, so other touches cannot
                    // take it over.
                    if (Input.GetTouch(i).fingerId == fingerId)                  
                    OnMouseDragEvent(Input.GetTouch(i).position);
                }
                if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
                {
                    if (Input.GetTouch(i).fingerId == fingerId)
                    {
                        OnMouseUpEvent(Input.GetTouch(i).position);
                        fingerId = -1;
                    }
                }
            }
        }
        else
        {
            ray = _camera.ScreenPointToRay (Input.mousePosition);
            // With the mouse there is no raycast check, so a press anywhere on screen starts a
            // drag.
            if (Input.GetMouseButtonDown (0)) {
                OnMouseDownEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
            }

            if (Input.GetMouseButton (0)) {
                OnMouseDragEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
            }

            if (Input.GetMouseButtonUp (0)) {
                OnMouseUpEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
            }
        }
		
    }

    public Vector3 GetPosition()
    {
        // Example: with radius 3 and the knob 1.5 units right of rest, this returns (0.5, 0, 0).
        // The drag clamp keeps the length at 1 or below.
        return (transform.position - oldPosition) / radius;
       
    }

    void OnMouseDownEvent (Vector2 touch)
	{
		// The plane faces the camera and passes through the knob, so screen points map onto the
		// knob's depth.
		plane.SetNormalAndPosition (_camera.transform.forward, transform.position);

        Ray tRay = _camera.ScreenPointToRay(touch);
		float t;
		plane.Raycast (tRay, out t);
        // v3Offset keeps the grab point relative to the knob, so the knob does not jump under the
        // finger.
        v3Offset = transform.position - tRay.GetPoint(t);
	}

    void OnMouseDragEvent(Vector2 touch)
	{
        Ray tRay = _camera.ScreenPointToRay(touch);

		float t;
		plane.Raycast (tRay, out t);
		
		Vector3 v3TouchPos = tRay.GetPoint (t);

        // Calculate Final position //
        Vector3 v3FinalPos = v3TouchPos + v3Offset;
        // ClampMagnitude keeps the knob within radius: a drag 6 units out with radius 3 ends 3
        // units out in the same direction.
        transform.position = oldPosition + Vector3.ClampMagnitude(v3FinalPos - oldPosition, radius);
	}
	
    void OnMouseUpEvent(Vector2 touch)
    {       
        transform.position = oldPosition;
    }
}
