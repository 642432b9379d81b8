/*
 * Passes the inspector-set publisher id, test device and refresh rate (60 by default) to
 * AdBannerObserver.Initialize when the component starts.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class AdmobBanner : MonoBehaviour
{
	public string publisherId;

	public float refreshRate;

	public string testDevice;

	public AdmobBanner()
	{
		publisherId = "YOUR_ADMOB_PUBLISHER_ID";
		refreshRate = 60f;
		testDevice = "test_device_code_here";
	}

	public void Start()
	{
		AdBannerObserver.Initialize(publisherId, testDevice, refreshRate);
	}
}
