// Stand-in for the text component (namespace TMPro), which is not here: it holds the text, its
// colour and its sorting order, and draws nothing.
using UnityEngine;

namespace TMPro
{
	public class TextMeshPro : MonoBehaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int sortingOrder;
	}
}
