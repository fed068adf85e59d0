/// <summary>
/// Tag names shared by the scripts.
/// </summary>
public static class TagManagers
{
    public const string PlayerTag = "Player";
}
