// Services stand-in: no real ads, billing or sign-in; billing answers unpaid; sign-in reports not signed in.
// Stand-in for the Google Play Games sign-in handler: always reports not signed in.
public class PlayGameServicesHandler
{
    static PlayGameServicesHandler instance;
    public static PlayGameServicesHandler Instance { get { return instance ?? (instance = new PlayGameServicesHandler()); } }

    public bool IsSignedIn() { return false; }
}
