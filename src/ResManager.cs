/// <summary>
/// Resource manager; nothing is loaded through it yet.
/// </summary>
public class ResManager
{
    public static ResManager Instance;

    public ResManager()
    {
        Instance = this;
    }
}
