// Services stand-in: no real ads, billing or sign-in; billing answers unpaid; sign-in reports not signed in.
// Stand-in for the social-links plug-in: each request is printed with Debug.Log and reported done
// through ExternalInterfaceHandler.OnReturn, as the plug-in reports back after the page is visited.
using UnityEngine;

public class SocialButtonEvents : MonoBehaviour
{
    static SocialButtonEvents instance;
    public static SocialButtonEvents Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("SocialButtonEvents");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<SocialButtonEvents>();
            }
            return instance;
        }
    }

    void Done(string action)
    {
        Debug.Log("[Services stand-in] " + action);
        ExternalInterfaceHandler.Instance.OnReturn();
    }

    public void LikeGame() { Done("like game (Facebook)"); }
    public void InstaGame() { Done("follow on Instagram"); }
    public void Follow() { Done("follow on Twitter"); }
    public void Subscribe() { Done("subscribe on YouTube"); }
}
