// Stand-ins for scripts that come with the engine and the ad SDK, not the real ones: only what
// this game's scripts use of them.
using UnityEngine;

/// <summary>The interstitial ad wrapper: shows nothing.</summary>
public class admobdemo : MonoBehaviour
{
    public static admobdemo instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowIntersitail()
    {
    }
}

/// <summary>The engine's camera-follow script: only enabled is used.</summary>
public class SmoothFollow : MonoBehaviour
{
}

/// <summary>The engine's camera look-at script: only enabled is used.</summary>
public class SmoothLookAt : MonoBehaviour
{
}
