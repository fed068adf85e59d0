/*
 * Joystick events set a direction that Update turns each frame into a step, scaled by the current
 * speeds and the frame time. Each axis of the step is tested by its own ray against the Wall layer
 * and cancelled alone, so the hero slides along walls. OnEnable subscribes to the joystick, and
 * OnDisable unsubscribes and stops the walk.
 */
using UnityEngine;

/// <summary>
/// Walks the hero the way the joystick points, at its current speeds, and turns it to face where it
/// walks (its sprite looks left unless flipped). A wall ahead stops the step along that axis.
/// </summary>
public class CharacterInputController : MonoBehaviour
{
    public float maxHorizontalSpeed = 3f;
    public float maxVerticalSpeed = 2f;
    public float CurrentHorizontalSpeed { get; set; }
    public float CurrentVerticalSpeed { get; set; }

    private Vector2 direction;
    private JoystickController joystick;
    /// <summary>
    /// Half the box collider's size, added to each ray's length so the test reaches from the center
    /// past the box's edge: a size of (1, 2) with a step.x of 0.05 gives a ray of 0.55.
    /// </summary>
    private Vector2 half;
    private int wall;

    void Awake()
    {
        CurrentHorizontalSpeed = maxHorizontalSpeed;
        CurrentVerticalSpeed = maxVerticalSpeed;
        half = GetComponent<BoxCollider2D>().size / 2;
        wall = LayerMask.GetMask("Wall");
    }

    void OnEnable()
    {
        joystick = FindObjectOfType<JoystickController>();
        if (joystick != null)
        {
            joystick.OnTouchJoystick += OnTouchJoystick;
        }
    }

    void OnDisable()
    {
        if (joystick != null)
        {
            joystick.OnTouchJoystick -= OnTouchJoystick;
        }
        direction = Vector2.zero;
    }

    /// <summary>
    /// Diagonals are not normalized, so they use both full speeds: speeds of 3 and 2 give about 3.6
    /// units a second. NONE falls to default and stops the hero.
    /// </summary>
    void OnTouchJoystick(TouchPosition touchPosition)
    {
        switch (touchPosition)
        {
            case TouchPosition.UP: direction = new Vector2(0, 1); break;
            case TouchPosition.RIGHT_UP: direction = new Vector2(1, 1); break;
            case TouchPosition.RIGHT: direction = new Vector2(1, 0); break;
            case TouchPosition.RIGHT_DOWN: direction = new Vector2(1, -1); break;
            case TouchPosition.DOWN: direction = new Vector2(0, -1); break;
            case TouchPosition.LEFT_UP: direction = new Vector2(-1, 1); break;
            case TouchPosition.LEFT: direction = new Vector2(-1, 0); break;
            case TouchPosition.LEFT_DOWN: direction = new Vector2(-1, -1); break;
            default: direction = Vector2.zero; break;
        }
    }

    void Update()
    {
        Vector2 step = new Vector2(direction.x * CurrentHorizontalSpeed, direction.y * CurrentVerticalSpeed) * Time.deltaTime;
        if (step.x != 0 && Physics2D.Raycast(transform.position, new Vector2(step.x, 0), Mathf.Abs(step.x) + half.x, wall))
        {
            step.x = 0;
        }
        if (step.y != 0 && Physics2D.Raycast(transform.position, new Vector2(0, step.y), Mathf.Abs(step.y) + half.y, wall))
        {
            step.y = 0;
        }
        transform.position += (Vector3)step;
        // Only horizontal input turns the hero. Walking right sets the x scale to -1, and a purely
        // vertical walk keeps the last facing.
        if (direction.x != 0)
        {
            transform.localScale = new Vector3(-Mathf.Sign(direction.x), 1, 1);
        }
    }
}
