/*
 * Plain value struct of account fields, mixing integers and strings; since it is a struct,
 * assigning or passing it copies every field, so changes made to a copy do not reach the original.
 */
using UnityEngine;

public struct Account
{
	public int coin;//金币
	public int rmb;
	public string weapon;
	public int role;
	public int pet;//宠物id，唯一确定一个宠物实例
	public int mount;
	public string dailymission;
	public string logintime;//登录时间
	public int dailyreward;
	public int vip;//是否是vip用户
	public string takerewardtime;
	public int heart;//爱心
	public string lastheartusetime;
	public int infinitecount;
	public int infinitecount2p;
	public int pvpnetcount;//网络对战奖杯
	public int accountversion;//账号的版本号
	public int leadfoolishid;
	public string nickname;//用户昵称
	public string spriteName;//用户头像
	public string unlockweapon;//已解锁的武器
	public string shiplevel;//已解锁的飞船等级
	public string lastfreerandomtime;//上次免费随机的时间
	public string randomrewardlistid;
}
