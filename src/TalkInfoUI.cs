/*
 * Shows a speech bubble that follows the Transform passed to SetValue. Each frame it is placed at
 * that Transform's screen position through GameManager.WorldToUI, and it is destroyed as soon as
 * the target is gone or if SetValue has not been called by its first Update. SetLocalScale mirrors
 * the bubble for "left" and flips the label back so the text reads normally.
 */
using UnityEngine;

public class TalkInfoUI : MonoBehaviour {

	Transform head;
	public UILabel talklabel;

	Vector3 LeftVor = new Vector3(-1.4f,1.4f,1.4f);
	Vector3 RightVor = new Vector3(1.4f,1.4f,1.4f);


	void Start()
	{
	}

	void Update()
	{
		if (head != null)
		{
			transform.position = GameManager.WorldToUI (head.position);
		}
		else
		{
			Destroy (gameObject);
		}
	}
	public void SetValue(Transform target,string str)
	{
		head = target;
		talklabel.text = str;
	}

	/// <summary>
	/// 根据左右设置大小
	/// </summary>
	public void SetLocalScale(string vor,float size = 0)
	{
		if (vor == "left")
		{
			// A size of 0 keeps the last stored scale, which starts at 1.4.
			if (size != 0)
			{
				LeftVor = new Vector3 (-size, size, size);
			}

			transform.localScale = LeftVor;
			talklabel.transform.localScale = new Vector3 (-1f, 1f, 1f);
		}
		else if (vor == "right")
		{
			if (size != 0)
			{
				RightVor = new Vector3 (size, size, size);
			}
			transform.localScale = RightVor;
			talklabel.transform.localScale = new Vector3 (1f, 1f, 1f);
		}
	}
		
}
