/// <summary>
/// The "Level&lt;world&gt;.&lt;level&gt;" scenes: one world of 13 levels.
/// </summary>
public static class LockLevel
{
    public static int worlds = 1;
    public static int levels = 13;
}
