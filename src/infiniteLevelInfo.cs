using LitJson;


/// <summary>
/// Data record for one infinite-mode level entry, with id as a property and the other values as
/// public fields, several held as raw strings.
/// </summary>
public class infiniteLevelInfo
{
	public int id {get;set;}
	
	public string monsterOder;
	public int monstertotal;
	public string monsterlevel;
	public string firstsecond;
	public string inittime;
	public string warning;
	public string type;
	public float ballooninterval;
	public string pos;
	public string balloonorder;
	public int gamereward;
	public string obstacle;
	public int propweapon;
	public string timeenergy;
	public string monsterenergy;
}
