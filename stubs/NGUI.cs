// Stand-in for the NGUI interface kit: the widgets and tweens the scripts use. A tween keeps the
// way it last played, forward or reverse, for the host's show.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public GameObject tweenTarget;
}

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
}

public class UIScrollView : MonoBehaviour
{
}

public class UITweener : MonoBehaviour
{
	internal string played;

	public void PlayForward ()
	{
		played = "forward";
	}

	public void PlayReverse ()
	{
		played = "reverse";
	}
}

public class TweenPosition : UITweener
{
}

public class TweenScale : UITweener
{
}

public class TweenAlpha : UITweener
{
}

public class TweenRotation : UITweener
{
}
