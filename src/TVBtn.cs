/*
 * Shows or hides the selection state of one navigable button driven by ControlUITV. Awake finds
 * the required choose child and hides it, finds the optional particle ring, and copies the child's
 * TweenScale settings onto the button itself. Choose(true) shows the child, replays the scale
 * tween and particles, and runs the UIEventTrigger onSelect delegates. Choose(false) reverses this
 * and runs onDeselect. A non-static button rests at 0.9 scale.
 */
using UnityEngine;
using System.Collections;

public class TVBtn : MonoBehaviour
{
	//可导航框 —— 半透明方框=》用来标识被导航的按钮
	private GameObject chooseEffect;
	//是否开启浮动效果
	private TweenScale tweenscale;
	//位移动作=》公用 
	private TweenPosition tweenposition;
	//是否开启粒子效果
	private ParticleSystem particle;
	//图片特效
	private UISprite chooseSprite;
	//是否开启导航图片特效
	private bool showBtnEffect;
	//是否是静止按钮：=》用在左下角的三个静止按钮
	public bool isStaticBtn;
	private UIRoot uiroot;
	private UIEventTrigger uieventTrigger;
	/// <summary>
	/// Forced to false in Awake for buttons tagged levelButton, so ControlUITV does not wrap rows
	/// of level buttons.
	/// </summary>
	public bool canEndToEnd = true;	//是否可以导航跳转循环使用的按钮

	private void Awake()
	{
		if (!isStaticBtn)
		{
			transform.localScale = new Vector3 (0.9f, 0.9f);
		}
		uiroot = FindObjectOfType<UIRoot> ();

		// A child named choose is required; without it, FindChild returns null and .gameObject
		// throws.
		chooseEffect = transform.FindChild("choose").gameObject;

		chooseSprite = chooseEffect.GetComponent<UISprite> ();
		tweenposition = GetComponent<TweenPosition> ();

		if (!tag.Equals ("levelButton"))
		{
			if (chooseEffect.transform.FindChild ("Cy_choose ring"))
			{
				particle = chooseEffect.transform.FindChild ("Cy_choose ring").GetComponent<ParticleSystem> ();
				showBtnEffect = true;
			}
		}
		else
		{
			canEndToEnd = false;
		}
		chooseEffect.SetActive (false);
		if (!tag.Equals ("staticButton") && !tag.Equals ("levelButton"))
		{
			// Moves the pulse from the choose child onto the whole button by copying its settings
			// and disabling the child's tween.
			TweenScale ts = chooseEffect.GetComponent<TweenScale> ();
			if (ts)
			{
				tweenscale = NGUITools.AddMissingComponent<TweenScale> (gameObject);
				tweenscale.enabled = false;
				ts.enabled = false;
				tweenscale.from = ts.from;
				tweenscale.to = ts.to;
				tweenscale.style = ts.style;
				tweenscale.duration = ts.duration;
			    tweenscale.animationCurve = ts.animationCurve;
			}
		}

		uieventTrigger = GetComponent<UIEventTrigger> ();
    }

	private void Start()
	{
		if (isStaticBtn)
		{
			transform.localScale = Vector3.one;
		}
		if(GetComponent<UIButtonScale>()!=null)
		{
			// The press-scale effect is active only in touch mode.
			GetComponent<UIButtonScale>().enabled = GameManager.showFightTouchButtons;
		}
    }

	private void Update()
	{
    }

	private void OnClick()
	{
		if (!isStaticBtn)
		{
			if (particle != null)
			{
				particle.Stop ();
			}
			if (showBtnEffect&& chooseSprite!= null)
			{
				// The coroutine is started on UIRoot rather than on this button, so the sprite is
				// still reset if this button's GameObject is deactivated during the 0.2 s.
				uiroot.StartCoroutine (WaitChangePicture (0.2f));
			}
		}
	}

	IEnumerator WaitChangePicture(float timer) {
	    chooseSprite.spriteName = "finger_02";
	    yield return new WaitForSeconds (timer);
	    chooseSprite.spriteName = "finger_01";
	}

	public void Choose(bool open)
	{
		if (chooseEffect == null)
		{
			chooseEffect = transform.FindChild("choose").gameObject;
		}
		chooseEffect.SetActive (open);
		// Effects and onSelect run only when touch buttons are hidden, which is controller mode.
		if (open && !GameManager.showFightTouchButtons)
		{
			//开启特效
			if (tweenscale != null)
			{
				tweenscale.ResetToBeginning ();
				tweenscale.PlayForward ();
			}
			if (showBtnEffect && particle!=null)
			{
				particle.Play ();
			}

			if (uieventTrigger && uieventTrigger.onSelect.Count > 0)
			{
				for (int i=0;i < uieventTrigger.onSelect.Count;i++)
				{
					uieventTrigger.onSelect [i].Execute ();
				}
			}
		}
		//关闭特效
		if (!open)
		{
			if (tweenscale!=null)
			{
				tweenscale.enabled = false;
				tweenscale.ResetToBeginning ();
				tweenscale.gameObject.transform.localScale = Vector3.one;
			}
			if (particle!=null)
			{
				particle.Stop();
			}
			if(!isStaticBtn)
			{
				transform.localScale = new Vector3 (0.9f, 0.9f);
			}

			if (uieventTrigger && uieventTrigger.onDeselect.Count > 0)
			{
				for (int i = 0; i < uieventTrigger.onDeselect.Count; i++)
				{
					uieventTrigger.onDeselect [i].Execute ();
				}
			}
		}
		if (isStaticBtn)
		{
			transform.localScale = Vector3.one;
		}
		if (tag == "levelButton" && tweenposition)
		{
			tweenposition.enabled = open;

		}
		// In touch mode the highlight is hidden again at the end, even right after it is opened.
		if (GameManager.showFightTouchButtons && chooseEffect)
		{
			chooseEffect.SetActive (false);
		}
	}
}
