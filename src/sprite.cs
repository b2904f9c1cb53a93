/*
 * Swaps this object's sprite to match the saved level and shows Google interstitial ads on
 * request. Update polls PlayerPrefs every frame: 'new3', set by text and timer, triggers an ad,
 * and 'level', advanced by timer, picks sp1 to sp5. Chartboost cache results are tracked only
 * while the component is enabled.
 */
using System;
using UnityEngine;
using ChartboostSDK;
using GoogleMobileAds.Api;

public class sprite : MonoBehaviour {

	string zone;
	DateTime millis;
	int aaa;
	int aaaa;
	public Sprite sp1;
	public Sprite sp2;
	public Sprite sp3;
	public Sprite sp4;
	public Sprite sp5;
	SpriteRenderer spriteRenderer;
	private InterstitialAd interstitial;
	/// <summary>
	/// Set true when Chartboost caches an interstitial and false when loading one fails.
	/// </summary>
	bool ads=false;
	private void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		// Create an interstitial.
		this.interstitial = new InterstitialAd(adUnitId);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();

		// Load the interstitial with the request.
		this.interstitial.LoadAd(request);
	}
	void Start () {
		millis = System.DateTime.Now;

		RequestInterstitial ();
	}
	void OnEnable() 
	{
		// Paired with the removals in OnDisable so the static Chartboost events stop calling a
		// disabled component.
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;

	}

	void OnDisable() 
	{
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
	}

	void didCacheInterstitial(CBLocation location) 
	{
		ads = true;
	}

	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) 
	{
		ads = false;
	}

	void didDisplayInterstitial(CBLocation location) 
	{
	}
	public void cache()
	{
		
			// Gets the current Android activity through UnityPlayer and invokes its static cache
			// method; using blocks release both references.
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.CallStatic("cache");
					Debug.Log("Called back from Unity");
				}
			}	
			
		
		Debug.Log("Called back from Unity");
	}
	public void play()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.CallStatic("play");
				Debug.Log("Called back from Unity");
			}
		}	


		Debug.Log("Called back from Unity");
	}
	void Update () {
		if (PlayerPrefs.GetInt ("new3") == 1) 
		{
			// Clearing the flag before showing makes each request from text or timer produce one
			// ad, not one per frame.
			PlayerPrefs.SetInt ("new3", 0);
			interstitial.Show ();
			// A shown interstitial is single-use, so a new one is created and loaded for the next
			// trigger.
			RequestInterstitial ();
	
		}
	

			// Levels 1 to 5 select sp1 to sp5; any other value, such as 0 for an unset key or 6
			// after timer advances past 5, resets level to 1 so sp1 shows next frame.
			if (PlayerPrefs.GetInt ("level") == 1) {
				spriteRenderer = gameObject.transform.GetComponent (typeof(SpriteRenderer))as SpriteRenderer;
				spriteRenderer.sprite = sp1;
				
		
			} else if (PlayerPrefs.GetInt ("level") == 2) {
				spriteRenderer = gameObject.transform.GetComponent (typeof(SpriteRenderer))as SpriteRenderer;
				spriteRenderer.sprite = sp2;
				
		
			} else if (PlayerPrefs.GetInt ("level") == 3) {
				spriteRenderer = gameObject.transform.GetComponent (typeof(SpriteRenderer))as SpriteRenderer;
				spriteRenderer.sprite = sp3;
				
				
			
			
			} else if (PlayerPrefs.GetInt ("level") == 4) {
				spriteRenderer = gameObject.transform.GetComponent (typeof(SpriteRenderer))as SpriteRenderer;
				spriteRenderer.sprite = sp4;
				
				}
			else if (PlayerPrefs.GetInt ("level") == 5) {
				spriteRenderer = gameObject.transform.GetComponent (typeof(SpriteRenderer))as SpriteRenderer;
				spriteRenderer.sprite = sp5;

				
			}
			
		
		
		else
			PlayerPrefs.SetInt ("level",1);
		
	
}
}
