/*
 * Walks a pig toward a target in bursts, pulling for 1.5 seconds at 2 units per second and then
 * resting for 0.3 seconds. MoveToEnergy and GetBack switch the target between two fixed points. On
 * arrival it parents the registered Energy to root and loops the victory animation.
 */
using UnityEngine;

public class EnergyPig : MonoBehaviour
{
	public SkeletonAnimation skeltonanimation;

	public Transform root;

	private Vector3 targetpos;

	private Vector2 idlePos = new Vector2(15.5f, -4f);

	private Vector2 energyPos = new Vector2(11.5f, -4f);

	private string currentAnimation = string.Empty;

	private bool move;

	private float timecounting;

	public Energy energy;

	private void Awake()
	{
		targetpos = idlePos;
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.J))
		{
			MoveToEnergy();
		}
		if (Input.GetKeyDown(KeyCode.K))
		{
			GetBack();
		}
		timecounting += Time.deltaTime;
		if (move)
		{
			if (timecounting > 1.5f)
			{
				timecounting = 0f;
				move = !move;
			}
		}
		else if (timecounting > 0.3f)
		{
			timecounting = 0f;
			move = !move;
		}
		// The 0.2 tolerance stops the pig from overshooting and jittering at the target.
		if (Vector3.Distance(base.transform.position, targetpos) > 0.2f)
		{
			if (move)
			{
				setAnim("pull_rope", loop: true);
				Vector3 vector = (targetpos - base.transform.position).normalized;
				base.transform.position += vector * 2f * Time.deltaTime;
			}
			else
			{
				setAnim("pull_idle", loop: true);
			}
		}
		else
		{
			if ((bool)energy && energy.transform.parent == null)
			{
				energy.transform.parent = root;
			}
			setAnim("victory", loop: true);
		}
	}

	private void setAnim(string animname, bool loop)
	{
		// Setting the same animation every frame would restart it, so it is changed only on a new
		// name.
		if (currentAnimation != animname)
		{
			skeltonanimation.state.SetAnimation(0, animname, loop);
			currentAnimation = animname;
		}
	}

	public void MoveToEnergy()
	{
		targetpos = energyPos;
		// Resetting the timer starts the next phase fresh from a rest period.
		timecounting = 0f;
	}

	public void GetBack()
	{
		targetpos = idlePos;
		timecounting = 0f;
	}
}
