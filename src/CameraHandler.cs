/*
 * Drags this UI RectTransform within limits taken from a background image and the canvas scaler,
 * and zooms a camera by changing its field of view. Each Update first rebuilds the pan limits from
 * the current screen size. It then sends input to the touch handler (one-finger pan, two-finger
 * pinch) on touch platforms other than WebGL, or to the mouse handler (left-drag pan, scroll-wheel
 * zoom) otherwise. Both handlers feed PanCamera, which tracks lastPanPosition between calls, and
 * ZoomCamera.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraHandler : MonoBehaviour
{
    public Camera cam;
    public GameObject pnl;
    public CanvasScaler cs;
    public RectTransform background;

    public static bool isWork = true;

    private static readonly float PanSpeed = 20;
    private static readonly float ZoomSpeedTouch = 0.1f;
    private static readonly float ZoomSpeedMouse = 5;
	/// <summary>
	/// After Init, index 0 holds the lower limit and index 1 the upper; Init overwrites the values
	/// here, and being static these arrays are shared by every instance.
	/// </summary>
	private static readonly float[]	BoundsX = new float[]{ 4.75f, -4.75f };
    private static readonly float[] BoundsY = new float[] { 3f, -3f };
    private static readonly float[] ZoomBounds = new float[] { 10f, 85f };

    private Vector3 lastPanPosition;
    private int panFingerId; 

    private bool wasZoomingLastFrame;
    private Vector2[] lastZoomPositions; 

    void Awake()
    {
        // The limits are computed and the view placed, centred on x at the upper y limit, only
        // when the city view is active.
        if(UIManager.instance.city.activeInHierarchy)
        {
            Init();
            Vector3 pos = transform.position;
            pos.x = 0;
            pos.y = BoundsY[1];
            (transform as RectTransform).anchoredPosition = pos;
        }
       
    }
    void Init()
    {
        // This is the UI height in reference units. For example, reference width 1280 on a
        // 1920x1080 screen gives 720, and a 2000x1000 background then gives limits of ±360 on x
        // and ±140 on y.
        float heightUI = cs.referenceResolution.x / Screen.width * Screen.height;
        BoundsX[1] = (background.sizeDelta.x - cs.referenceResolution.x) / 2;
        BoundsY[1] = (background.sizeDelta.y - heightUI) / 2;
        // A background smaller than the visible area gives a negative limit, and clamping it to
        // zero pins the view at the centre on that axis.
        if (BoundsY[1] < 0)
        {
            BoundsY[1] = 0;
        }
        if(BoundsX[1] < 0)
        {
            BoundsX[1] = 0;
        }
        BoundsX[0] = -BoundsX[1];
        BoundsY[0] = -BoundsY[1];
    }

    void Update()
    { 
        // Runs every frame so the limits follow changes in screen or background size.
        Init();
        if (Input.touchSupported && Application.platform != RuntimePlatform.WebGLPlayer)
        {
            HandleTouch();
        }
        else
        {
            HandleMouse(); 
        }
    }

    void HandleTouch()
    { 
        switch (Input.touchCount)
        {

            case 1: { 
                    wasZoomingLastFrame = false;
                    Touch touch = Input.GetTouch(0);
                    // The start point and finger id are stored so that only Moved events from that
                    // same finger pan.
                    if (touch.phase == TouchPhase.Began)
                    {
                        lastPanPosition = touch.position;
                        panFingerId = touch.fingerId;
                    }
                    else if (touch.fingerId == panFingerId && touch.phase == TouchPhase.Moved)
                    {
                        PanCamera(touch.position);
                    }
                }
                break;

            case 2: { 
                    Vector2[] newPositions = new Vector2[]{Input.GetTouch(0).position,Input.GetTouch(1).position}; 
                    // The first two-finger frame only records positions, so each zoom compares
                    // distances between consecutive frames.
                    if (!wasZoomingLastFrame)
                    {
                        lastZoomPositions = newPositions;
                        wasZoomingLastFrame = true;
                    }
                    else {
                        float newDistance = Vector2.Distance(newPositions[0], newPositions[1]);
                        float oldDistance = Vector2.Distance(lastZoomPositions[0], lastZoomPositions[1]); 
                        // A growing finger distance gives a positive offset, which narrows the
                        // field of view; 50 pixels at 0.1 narrows it by 5.
                        float offset = newDistance - oldDistance;
                        ZoomCamera(offset,ZoomSpeedTouch);
                        lastZoomPositions = newPositions;
                }
            }
            break;

            default:
                // Clearing the flag makes the next pinch start from fresh positions.
                wasZoomingLastFrame = false;
                break;

        }
    }

    void HandleMouse()
    { 
        if (Input.GetMouseButtonDown(0))
        {
            lastPanPosition = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0))
        {
            PanCamera(Input.mousePosition);
        }
        float offset = Input.GetAxis("Mouse ScrollWheel");
        ZoomCamera(offset,ZoomSpeedMouse);
    }

    void PanCamera(Vector3 newPanPosition)
    {
        // While chat reports open, panning stops and lastPanPosition is not updated.
        if (UIManager.instance._chat.Durum)
        {
            return;
        }
        // Negating the converted delta moves the object in the pointer's drag direction, scaled by
        // viewport size.
        Vector3 offset = Vector3.zero - cam.ScreenToViewportPoint(lastPanPosition - newPanPosition); 

        Vector3 move = new Vector3(offset.x * PanSpeed, offset.y * PanSpeed, 0);
		transform.Translate (move, Space.World);

        Vector3 pos = transform.position; 
        
        // After the world-space move, the anchored position is clamped to the limits; z is kept
        // from the world position.
        pos.x = Mathf.Clamp((transform as RectTransform).anchoredPosition.x, BoundsX[0], BoundsX[1]);
        pos.y = Mathf.Clamp((transform as RectTransform).anchoredPosition.y, BoundsY[0], BoundsY[1]);

        (transform as RectTransform).anchoredPosition=pos;

        // Stored so that the next call moves only by the delta since this one.
        lastPanPosition = newPanPosition;
    } 
    void ZoomCamera(float offset, float speed)
    {
        // A zero scroll or unchanged pinch leaves the field of view untouched.
        if (offset == 0)
        {
            return;
        }
		cam.fieldOfView = Mathf.Clamp(cam.fieldOfView - (offset*speed), ZoomBounds[0], ZoomBounds[1]);
    }
}
