// Stand-in for the NGUI widgets the game's scripts use: a label's text, a sprite's colour and size, a button, a tween.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector2 localSize;
}

public class UIButton : MonoBehaviour { }

public class TweenPosition : MonoBehaviour { }
