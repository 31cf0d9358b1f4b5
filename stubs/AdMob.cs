// Stand-in for the ad banner component: says when the banner would show or hide.
using UnityEngine;

public class AdMob : MonoBehaviour
{
	public void banner(float barSize) => Host.Log("banner shown, bar size " + barSize);
	public void StopBanner() => Host.Log("banner hidden");
}
