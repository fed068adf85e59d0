/// <summary>
/// The kinds of held buttons that ButtonHandleEvent relays.
/// </summary>
public enum HandleButon
{
    FIRE
};

public delegate void OnButtonHandleEvent();
