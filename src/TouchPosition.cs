/// <summary>
/// The eight directions of the joystick, and NONE when it is let go.
/// </summary>
public enum TouchPosition
{
    UP,
    RIGHT_UP,
    RIGHT,
    RIGHT_DOWN,
    DOWN,
    LEFT_UP,
    LEFT,
    LEFT_DOWN,
    NONE
};

public delegate void HandleTouch(TouchPosition touchPosition);
