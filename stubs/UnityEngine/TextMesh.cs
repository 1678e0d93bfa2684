// Stand-in for Unity's TextMesh - not the real engine. Setting a new text tells the host what a
// player would see.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		string shown = "";

		public Color color = Color.white;

		public string text
		{
			get => shown;
			set
			{
				if (value == shown) return;
				shown = value;
				EngineHost.See($"text {gameObject.name}: {value}");
			}
		}
	}
}
