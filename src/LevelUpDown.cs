using UnityEngine;

/// <summary>
/// Level-select panel: opens on the first level of the chosen chapter, and back from the ready
/// panel puts the level scroll straight back at the chosen level.
/// </summary>
public class LevelUpDown : MonoBehaviour {
	/// <summary>
	/// Chapter index from 0, set by ChapterBtn; a chapter holds 20 levels.
	/// </summary>
	public int levelindex;
	ControlUITV controlTV;

	void OnEnable () {
		controlTV = GetComponent<ControlUITV>();
		string first = (levelindex * 20 + 1).ToString();
		foreach (TVBtn b in controlTV.buttons) {
			if (b && b.name == first) {
				controlTV.SetDefultBtn(b);
				controlTV.refresh();
				break;
			}
		}
	}

	/// <summary>
	/// ControlUITV restarts its drag slider at 0 on enable; this sets it at the focused level at once.
	/// </summary>
	public void UselastPos () {
		if (controlTV.dragSlider && controlTV.nowBtn && controlTV.nowBtn.GetComponent<levelButton>())
			controlTV.dragSlider.value = controlTV.nowBtn.GetComponent<levelButton>().sliderv;
	}
}
