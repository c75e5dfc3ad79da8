// Stand-in for NGUI's widgets (UILabel, UISprite, UIAtlas): they hold what they would draw, and the
// start program shows the labels. No rendering.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public UIAtlas atlas;
	public float fillAmount = 1;
	/// <summary>Would size the widget to its art; the placeholder art has no size.</summary>
	public void MakePixelPerfect() { }
}

public class UIAtlas : MonoBehaviour { }
