/*
 * Holds references to two labels and a LeadHero; its Unity callbacks do nothing.
 */
using UnityEngine;

public class TryRolePanel : MonoBehaviour {

	public UILabel roleName;
	public UILabel roleHelpLabel;
	public LeadHero leadhero;
	void Start()
	{

	}

	void Update()
	{
		
	}

	void OnEnable()
	{	


	}
}
