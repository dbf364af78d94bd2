/*
 * Drives the loading screen for the scene named in Global.LoadName, falling back to StartMenu.
 * Start picks a random wolf skin and tip text, calls GameManager.Reload and frees unused assets,
 * then runs LoadScene. LoadScene loads the scene with activation held back and eases a displayed
 * progress value toward the real one. Once loading reaches 0.9 it runs the bar on to 1, plays the
 * wolf's victory animation and activates the scene a second later.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	AsyncOperation Asyn;
	public UISlider progressSlider;
	public UILabel teachLabel;
	public UISprite pic;
	public UIAtlas[] uiatlasArr;

	string[] teachStr = new string[]{"小贴士：每个角色拥有不同的天赋技能哦","小贴士：过关有难度，别忘记升级角色、宠物、武器和猪猪要塞哦","小贴士：灵活运用雷暴、神兵天降可以帮助你轻松过关哦","小贴士：每天一次，别忘了免费抽奖哦"};
	private float displayProgress = -0.1f; 

	private SkeletonAnimation wolf;
	private UISprite spriteLoading;
	private float wolfmoveunit = 6.6f;
	void Start () {

        spriteLoading = transform.FindChild("progress2").FindChild("SpriteLoading").GetComponent<UISprite>();
        wolf = transform.FindChild("player").FindChild("wolf").GetComponent<SkeletonAnimation>();

        // Range(0,14) gives 0 to 13; 5 is mapped to 0, so skin 5 never appears and skin 0 is twice
        // as likely.
        int skin = UnityEngine.Random.Range(0, 14);
        if (skin == 5) skin = 0;
        // Pads to two digits: 3 gives wolf_03, 12 gives wolf_12.
        wolf.initialSkinName = "wolf_" + (skin >= 10 ? skin + string.Empty : "0" + skin);
        wolf.Reset();
		GameManager.Reload();
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		// A missing slider also sends the load to StartMenu; the loops below then skip the
		// slider.
		if (Global.LoadName == string.Empty||progressSlider==null)
			Global.LoadName = "StartMenu";

		StartCoroutine(LoadScene ());

		if (teachLabel)
			teachLabel.text = teachStr[UnityEngine.Random.Range(0,teachStr.Length)];
	}
	
	IEnumerator LoadScene(){
        yield return new WaitForFixedUpdate();

        Asyn = Application.LoadLevelAsync (Global.LoadName);
		Asyn.allowSceneActivation = false;

		// With allowSceneActivation false, progress stops at 0.9, so this loop ends there and the
		// next loop animates the rest of the bar.
		while (Asyn.progress < 0.9f)
        {
            
            while (displayProgress < Asyn.progress)
            {
                displayProgress += 0.015f;
                if (displayProgress > Asyn.progress) displayProgress = Asyn.progress;
                if (progressSlider) progressSlider.value = displayProgress;
                spriteLoading.fillAmount = displayProgress;
                // The wolf's x runs from -349 at progress 0 to -349 + 660 = 311 at progress 1.
                wolf.transform.localPosition = new Vector3(-349 + displayProgress * wolfmoveunit * 100, wolf.transform.localPosition.y);
                yield return new WaitForFixedUpdate();
            }
            
			yield return new WaitForFixedUpdate();
		}

		while (displayProgress < 1) {
			if (progressSlider) progressSlider.value = displayProgress;
			spriteLoading.fillAmount = displayProgress;
            wolf.transform.localPosition = new Vector3(-349 + displayProgress * wolfmoveunit * 100, wolf.transform.localPosition.y);
			displayProgress += 0.015f;
			yield return new WaitForFixedUpdate();
		}
		
		if (progressSlider) progressSlider.value =1f;
		spriteLoading.fillAmount = 1f;
		wolf.state.SetAnimation(0, "victory", true);
		yield return new WaitForSeconds (1f);
		Asyn.allowSceneActivation = true;
	}
}
