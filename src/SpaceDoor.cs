/*
 * Wraps projectiles across the playfield and removes those that come back. A Weapon entering for
 * the first time is moved to x = -1 if this door is right of x = 4, otherwise to x = 11. It is
 * then reversed and marked haveChangeDir, and its liu child is switched off and on. A Weapon that
 * has already wrapped is destroyed; a returning boomerang first hides liu and plays a pickup sound
 * if its owner's hp is above 0. MonsterWeapon triggers are simply destroyed.
 */
using UnityEngine;
using Spine;
public class SpaceDoor : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D c)
	{
		if(c.CompareTag("Weapon")){
			WeaponInit wi = c.GetComponent<WeaponInit>();
			if (!wi.haveChangeDir) {
                if (transform.position.x > 4)
                {
					wi.transform.position = new Vector2(-1,c.transform.position.y);
                }
                else
                {
                    wi.transform.position = new Vector2(11, c.transform.position.y);
                }               
				wi.ChangeDirecition ();
				wi.haveChangeDir = true;
				if(wi.transform.FindChild("liu"))
				{
					Transform liu = wi.transform.FindChild("liu");
					liu.gameObject.SetActive(false);
					liu.gameObject.SetActive(true);
				}
			} else {
				if(wi.wt ==WeaponType.BOOMERANGRETURN){
                    if(wi.transform.FindChild("liu"))
					{
						wi.transform.FindChild("liu").gameObject.SetActive(false);
					}
						Shoot shoot=null;
						switch(wi.controller)
						{
						case JoyControl.P1:
							shoot = GameManager.playerObj.GetComponent<Shoot>();
							break;
						case JoyControl.P2:
							shoot = GameManager.playerObj2p.GetComponent<Shoot>();
							break;
						}
						if(shoot.GetComponent<PlayerAttribute>().hp>0){
							AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.monkey_getweapon01),transform.position);
						}
				}
				Destroy(wi.gameObject);

			}

		}
		if(c.CompareTag("MonsterWeapon"))
		{
			Destroy(c.gameObject);
		}
	}
}
