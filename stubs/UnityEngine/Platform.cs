// Stand-in for the game engine's platform, audio, physics and rendering parts (UnityEngine,
// UnityEngine.Advertisements). Store pages, the social screens, ads and sounds are not there: each
// call prints what it does.
using System;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// This game's package name, set by the host as the player settings would.
        /// </summary>
        public static string identifier { get; set; }

        public static void OpenURL(string url)
        {
            Console.WriteLine("platform: open " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("platform: quit");
            EngineHost.QuitRequested = true;
        }
    }

    /// <summary>
    /// The platform's leaderboards and achievements.
    /// </summary>
    public static class Social
    {
        public static void ReportScore(long score, string board)
        {
            Console.WriteLine("social: score " + score + " reported to " + board);
        }

        public static void ReportProgress(string achievementID, double progress)
        {
            Console.WriteLine("social: progress " + progress + " reported to " + achievementID);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("social: leaderboards shown");
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("social: achievements shown");
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("audio: " + clip.name + " playing" + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("audio: " + clip.name + " stopped");
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("audio: " + oneShot.name + " played once");
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    /// <summary>
    /// A copied renderer gets its own material.
    /// </summary>
    public class Renderer : Component
    {
        public Material material = new Material();

        internal override void Attach(GameObject go)
        {
            base.Attach(go);
            material = new Material { color = material.color };
        }
    }

    public class Collision
    {
    }

    public class Collider : Component
    {
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    /// <summary>
    /// Ads are not shown here: an interstitial prints a line, a rewarded one reports it was
    /// watched to the end.
    /// </summary>
    public static class Advertisement
    {
        public static void Show()
        {
            Console.WriteLine("ads: interstitial shown");
        }

        public static void Show(string placementId, Action<ShowResult> resultCallback)
        {
            Console.WriteLine("ads: " + placementId + " watched");
            resultCallback(ShowResult.Finished);
        }
    }
}
