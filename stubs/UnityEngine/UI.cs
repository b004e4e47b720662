// Stand-in for the Unity engine's UI, not the UI itself: an image only holds the sprite it shows.
namespace UnityEngine.UI {

	public class Image : Component {
		public Sprite sprite;
	}
}
