using UnityEngine;

/// <summary>
/// Shows a single text notice.
/// </summary>
public class Notice : MonoBehaviour {
    /// <summary>
    /// 消息通知脚本
    /// </summary>

    public UILabel note;

	// Use this for initialization
	void Start () {
	
	}
    public void setNote(string t)
    {
        note.text = t;
    }
}
