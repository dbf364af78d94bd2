/*
 * On start, fills this object's UILabel with the SDK channel name, "版本" and the package version;
 * DownLoadTxT shows downloaded text as the version.
 */
using UnityEngine;
using System.Collections;
using GSDKUnityLib;

public class setVersion : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<UILabel>().text = GSDK.Instance.GSDKChannelName + "版本" + GSDK.Instance.PackageVersionName;
    }

	IEnumerator DownLoadTxT(string path) {                    

		WWW www = new WWW(path);                              

		yield return www;                                     

		// Runs after the download has finished.
		if (www.isDone) {                                     
            GetComponent<UILabel>().text = GSDK.Instance.GSDKChannelName + "版本" + www.text;
		}
	}
}
