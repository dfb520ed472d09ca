/// <summary>
/// The struck-down enemies' walk to the left, which they switch off when hit.
/// </summary>
public class EnmmyMoveLeft : StraightMove
{
}
