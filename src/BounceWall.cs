/*
 * Trigger wall that sends moving objects back the way they came. On a 2D trigger it first filters
 * by the checkTag list, then, for Energy, AirShip and ping-pong MonsterWeapon objects, flips the
 * velocity component that points toward this wall's side.
 */
using UnityEngine;

public class BounceWall : MonoBehaviour {
	public string[] checkTag;
	public WallType type = WallType.UP;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D c) {
		bool check = false;
		// An empty checkTag array makes every collider fail the filter, so nothing bounces.
		for(int i = 0;i < checkTag.Length;i++){
			if(c.tag == checkTag[i]){
				check = true;
				break;
			}
		}
		if(!check)
			return;
		if (c.tag == "Energy") {
			Energy p = c.GetComponent<Energy>();
			switch(type){
			case WallType.UP:
				// The sign is flipped only while moving toward the wall, so an object still
				// overlapping after one bounce isn't flipped back; e.g. speedy 2 becomes -2, and
				// -2 stays -2.
				if(p.speedy > 0){
					p.speedy *= -1.0f;
				}
				break;
			case WallType.DOWN:
				if(p.speedy < 0){
					p.speedy *= -1.0f;
				}
				break;
			case WallType.LEFT:
				if(p.speedX < 0){
					p.speedX *= -1.0f;
				}
				break;
			case WallType.RIGHT:
				if(p.speedX > 0){
					p.speedX *= -1.0f;
				}
				break;
			}
		}
		if (c.tag == "AirShip") {
			AirShipBoss p = c.GetComponent<AirShipBoss>();
			switch(type){
			case WallType.UP:
				if(p.speedy > 0){
					p.speedy *= -1.0f;
				}
				break;
			case WallType.DOWN:
				if(p.speedy < 0){
					p.speedy *= -1.0f;
				}
				break;
			case WallType.LEFT:
				if(p.speedX < 0){
					p.speedX *= -1.0f;
				}
				break;
			case WallType.RIGHT:
				if(p.speedX > 0){
					p.speedX *= -1.0f;
				}
				break;
			}
		}
		if (c.CompareTag("MonsterWeapon"))
		{
			MonsterWeapon p = c.GetComponent<MonsterWeapon>();

            // Only PINGPANG weapons bounce; direction is replaced with a new two-argument Vector3,
            // which sets z to 0.
            if (p.mwt == MonsterWeaponType.PINGPANG)
            {
                switch (type)
				{
					case WallType.UP:
						if (p.direction.y > 0)
						{
							p.direction = new Vector3(p.direction.x, p.direction.y * -1.0f);
						}
						break;
					case WallType.DOWN:
						if (p.direction.y < 0)
						{
							p.direction = new Vector3(p.direction.x, p.direction.y * -1.0f);
						}
						break;
					case WallType.LEFT:
						if (p.direction.x < 0)
						{
							p.direction = new Vector3(p.direction.x * -1.0f, p.direction.y);
						}
						break;
					case WallType.RIGHT:
						if (p.direction.x > 0)
						{
							p.direction = new Vector3(p.direction.x * -1.0f, p.direction.y);
						}
						break;
				}
            }
		}
	}
}
