// Stand-in for Unity's UI (UnityEngine.UI): a Text that holds its text and an Image that holds its colour; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);
	}
}
