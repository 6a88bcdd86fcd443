// Stand-in for the Unity engine (not Unity itself): the UI image and text, which keep what the
// scripts set.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite overrideSprite;
	}

	public class Text : Behaviour
	{
		public string text;
	}
}
