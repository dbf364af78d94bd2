/*
 * On start, hides hiden, shows show, and writes a price into priceUnit. When GSDK's exchange name
 * is "Currency" the price is "￥" plus rmb; otherwise it is GSDK's exchange price for rmb × 100
 * followed by the exchange name. The result is wrapped in startStr and endStr when either one is
 * set.
 */
using UnityEngine;


public class CyberChangeLabel : MonoBehaviour {
	public GameObject hiden;
	public GameObject show;
	public UILabel priceUnit;
	public int rmb;
	public string startStr;
	public string endStr;


	public  void Start()
	{
		if (hiden)
			hiden.SetActive (false);
		if (show)
			show.SetActive (true);
		if (priceUnit) {
			if (GSDKUnityLib.GSDK.Instance.GetExchangeName () == "Currency")
				priceUnit.text = "￥" + rmb;
			else
				priceUnit.text = GSDKUnityLib.GSDK.Instance.GetExchangePrice (rmb * 100) + "" + GSDKUnityLib.GSDK.Instance.GetExchangeName ();
			if (!string.IsNullOrEmpty (startStr) || !string.IsNullOrEmpty (endStr))
				priceUnit.text = startStr + priceUnit.text + endStr;
		}

	}
}
