// Stand-in for the Unity engine's UI module (UnityEngine.UI), which is not rebuilt here. UI
// elements sit under a canvas whose world position is in screen pixels.
namespace UnityEngine.UI
{
	public class Image : Behaviour { }

	public class Text : Behaviour
	{
		public string text = string.Empty;
	}
}

// Stand-in for Unity Ads (UnityEngine.Advertisements): LevelComplete has the using; nothing in it
// is called.
namespace UnityEngine.Advertisements
{
}
