/*
 * Turns touches on an on-screen joystick into eight-way direction events. Pointer enter and exit
 * switch isTouch and swap the real and fake focus visuals, and exit also reports NONE. On a
 * ScreenSpaceCamera canvas, Update picks a touch on the left half of the screen and converts it to
 * world space. It measures the signed angle from straight up, rotates imageFocus to match and maps
 * the angle to a 45-degree sector. On an Overlay canvas the angle is never recomputed, so the last
 * value, initially 0 (UP), is reported.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JoystickController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public enum TypeJoystick
    {
        Camera,
        Overlay,
    }

    public Transform imageFocus;
    public GameObject realFocus;
    public GameObject fakeFocus;
    //---------------------
    TypeJoystick typeJoystick;
    Vector3 postionJoystick;
    bool isTouch;
    float angleRotate;
    int touchIndex;
    readonly Vector2 default_Direct = Vector2.up;
    float limitX;
    float limitY;
    //-------------
    public event HandleTouch OnTouchJoystick;

    private void Awake()
    {
        // Expects a Canvas on the root of this hierarchy; its render mode decides whether touches
        // are converted through the main camera.
        Canvas canvas = transform.root.GetComponent<Canvas>();
        if (canvas.renderMode == RenderMode.ScreenSpaceCamera)
        {
            typeJoystick = TypeJoystick.Camera;
            limitX = GetComponent<RectTransform>().rect.width / 2 + GetComponent<RectTransform>().localPosition.x;
            limitY = GetComponent<RectTransform>().rect.height / 2 + GetComponent<RectTransform>().localPosition.y;
        }
        else
        {
            typeJoystick = TypeJoystick.Overlay;
        }
        // Turning off raycasts on the focus image stops it from receiving pointer events, so they
        // reach the joystick object.
        if(imageFocus.GetComponent<UnityEngine.UI.Image>())
        {
            imageFocus.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        }
    }

    private void Update()
    {
        if (isTouch)
        {
            if (typeJoystick == TypeJoystick.Camera)
            {
                Touch[] touchs = Input.touches;
                for(int i = 0; i < touchs.Length; i++)
                {
                    // Uses the first touch on the left half of the screen. If none is there,
                    // touchIndex keeps its previous value; with no touch at that index the frame
                    // is skipped.
                    if(touchs[i].position.x < Screen.width / 2)
                    {
                        touchIndex = i;
                        break;
                    }
                }
                
                // Skips the frame when the remembered touch index is past the current touch count.
                if (touchIndex >= touchs.Length) return;
                Vector2 direct = Camera.main.ScreenToWorldPoint(touchs[touchIndex].position);
                direct -= new Vector2(transform.position.x, transform.position.y);
                // Vector2.Angle gives 0 to 180 degrees, and the cross-product sign makes the right
                // side negative and the left positive. Example: a touch straight right gives -90,
                // a touch straight left gives +90.
                angleRotate = Vector2.Angle(direct, default_Direct) * -Mathf.Sign(Vector3.Cross(direct, default_Direct).z);
                imageFocus.transform.localEulerAngles = new Vector3(0, 0, angleRotate);
            }
            if (OnTouchJoystick != null)
            {
                // Sectors are 45 degrees wide: UP is -22.5 to 22.5, the right-hand sectors go
                // toward -180 and the left-hand ones toward +180, and DOWN covers beyond ±157.5.
                // Shared edges go to the first matching check, so -22.5 reports UP.
                float value = 45;
                if (CheckValueInRange(angleRotate, -value / 2, value / 2))
                {
                    OnTouchJoystick(TouchPosition.UP);
                }
                else if (CheckValueInRange(angleRotate, (-value / 2) - (value), -value / 2))
                {
                    OnTouchJoystick(TouchPosition.RIGHT_UP);
                }
                else if (CheckValueInRange(angleRotate, (-value / 2) - (value) * 2, (-value / 2) - (value)))
                {
                    OnTouchJoystick(TouchPosition.RIGHT);
                }
                else if (CheckValueInRange(angleRotate, (-value / 2) - (value) * 3, (-value / 2) - (value) * 2))
                {
                    OnTouchJoystick(TouchPosition.RIGHT_DOWN);
                }
                else if (CheckValueInRange(angleRotate, -value * 4, (-value / 2) - (value) * 3) || CheckValueInRange(angleRotate, (value / 2) + (value) * 3, value * 4))
                {
                    OnTouchJoystick(TouchPosition.DOWN);
                }
                else if (CheckValueInRange(angleRotate, value / 2, value / 2 + (value)))
                {
                    OnTouchJoystick(TouchPosition.LEFT_UP);
                }
                else if (CheckValueInRange(angleRotate, (value / 2) + (value), (value / 2) + (value) * 2))
                {
                    OnTouchJoystick(TouchPosition.LEFT);
                }
                else if (CheckValueInRange(angleRotate, (value / 2) + (value) * 2, (value / 2) + (value) * 3))
                {
                    OnTouchJoystick(TouchPosition.LEFT_DOWN);
                }
            }
        }
    }

    bool CheckValueInRange(float value, float minValue, float maxValue)
    {
        // True only when the value lies within the range, both ends included, because Clamp leaves
        // such values unchanged.
        return value == Mathf.Clamp(value, minValue, maxValue);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        realFocus.SetActive(true);
        fakeFocus.SetActive(false);
        isTouch = true;
    }

    /// <summary>
    /// Reports NONE so listeners stop acting on the last direction.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        realFocus.SetActive(false);
        fakeFocus.SetActive(true);
        isTouch = false;
        if (OnTouchJoystick != null)
            OnTouchJoystick(TouchPosition.NONE);
    }
}
