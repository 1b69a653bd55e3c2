// Stand-in for Unity's UnityEngine.UI: Text, Image and Button keep what the scripts set; nothing is
// drawn. A button's press is the host's `tap` command.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
	}
}
