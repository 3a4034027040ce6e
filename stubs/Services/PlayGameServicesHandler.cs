// Stand-in for the Google Play Games sign-in handler (no real sign-in): always reports not signed in.
public class PlayGameServicesHandler
{
    static PlayGameServicesHandler instance;
    public static PlayGameServicesHandler Instance { get { return instance ?? (instance = new PlayGameServicesHandler()); } }

    public bool IsSignedIn() { return false; }
}
