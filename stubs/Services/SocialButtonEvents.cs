// Stand-in for the social-links plug-in (no real social services): each request is printed with Debug.Log.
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

    public void LikeGame() { Debug.Log("[Services stand-in] like game (Facebook)"); }
    public void InstaGame() { Debug.Log("[Services stand-in] follow on Instagram"); }
    public void Follow() { Debug.Log("[Services stand-in] follow on Twitter"); }
    public void Subscribe() { Debug.Log("[Services stand-in] subscribe on YouTube"); }
}
