/// <summary>
/// The same shake under the name that hitOver and hitcamshake look for.
/// </summary>
public class CameraShakenew : CameraShake
{
    public void DoShake()
    {
        Shake();
    }
}
