/*
 * Level-select button whose level comes from its GameObject name. lockBtn disables the collider
 * and shows a lock sprite for levels above MainMenu's limit unless the global unlock flag is set,
 * and it enables one star sprite per saved star. Running again on every enable keeps the lock
 * state and stars in step with saved progress.
 */
using UnityEngine;

public class levelButton : MonoBehaviour {
  public MainMenu main;
	
	public UILabel label;
  UIButton btn;
  public int level;

  public UISprite[] stars;
  leveldata leveldata;
  
  UISprite lockSprite;

  public float sliderv;

  void Awake()
  {
    lockSprite = transform.FindChild("lockSprite").GetComponent<UISprite>();
    lockSprite.gameObject.SetActive(false);
    btn = GetComponent<UIButton>();

    label.alpha = 1f;
    // The GameObject name must be an integer string, or int.Parse throws.
    level = int.Parse(name);
    label.text = name;

    leveldata = Global.savedata.getLevel(level);
    // Maps local x to the range 0 to 1; for example, x = 317 gives (317 − 17) × 0.15 / 300 = 0.15.
    sliderv = (transform.localPosition.x - 17f) * 0.15f / 300f;
    if (sliderv < 0)
    {
      sliderv = 0;
    }
    if (sliderv > 1) {
      sliderv = 1;
    }
    
  }

	void Start () {
    lockBtn();
    
	}

  void OnEnable()
  {
    lockBtn();
  }
	void OnClick () {
    // Repeats the lockBtn test so a click on a locked level does nothing.
    if (level > main.limit&& !GameManager.unlocklevel)
    {
      return;
    }
    main.OpenReadyPanel(level);
	}

  public void lockBtn()
  {
    leveldata = Global.savedata.getLevel(level);
    // Locks the button when the level is past the limit, and unlocks it otherwise.
    if (level > main.limit&&!GameManager.unlocklevel)
    {
      btn.collider.enabled = false;
      lockSprite.gameObject.SetActive(true);
    }
    else
    {
      btn.collider.enabled = true;
      lockSprite.gameObject.SetActive(false);
    }
    for (int i = 0; i < stars.Length; i++)
    {
      if (i < leveldata.stars)
      {
        stars[i].enabled = true;
      }
      else
      {
        stars[i].enabled = false;
      }
    }
  }
}
