/// <summary>
/// Holds the shared level name, level index, sound manager and briefing flag in one instance made
/// by the static constructor; the private constructor stops any other instance from being created.
/// </summary>
public class Globals {
    public string levelName = string.Empty;
    public int levelIndex;
    public SoundManager soundManager;
    public bool shouldLoadBriefing;

    private static readonly Globals instance;
    public static Globals Instance
    {
        get {
            return instance;
        }
    }

    private Globals () {
    }

    static Globals()
    {
        instance = new Globals();
    }
}
