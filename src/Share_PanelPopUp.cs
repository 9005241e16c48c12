/*
 * Shows a share popup with the last screenshot. Show opens it only when the current score beats
 * the stored best. ShowForce waits two frames, activates the panel and loads the screenshot file
 * into a sprite. The share buttons set the text and store link, call the share utility, and arm a
 * flag through ShareStart. Update polls that flag every frame until the utility reports finished,
 * then records completion and activity type and hides the panel.
 */
#pragma warning disable 0414
#pragma warning disable 0219
using UnityEngine;
using UnityEngine.UI;
using LC.GA.Types;
using System;
using EasyMobile;
using UnityEngine.EventSystems;
using UniRx;
using System.Runtime.CompilerServices;
using Random = UnityEngine.Random;
using LC.GA;

public class Share_PanelPopUp : MonoBehaviour {

	public Image image;

	bool ShareIsFinish = false;
	bool ShareIsCompleted = false;
	string shareUrl="http://www.share-demo.example/";
	string shareText="share test";
	LCSocialShareUtil.ActivityType ShareActivityType = LCSocialShareUtil.ActivityType.Other;

	public void Show(){
		if (Singleton<GameScoreManager>.Instance.currentScore > Singleton<LocalDataManager>.Instance.GetBestScore()) {
			ShowForce();
		}
	}

	public void ShowForce(){
		// The two-frame delay runs before the panel is activated and the screenshot file is read.
		Observable.TimerFrame(2).Subscribe ((_) => {
			this.gameObject.SetActive(true);
			LCSocialShareCamera.Instance.CheckKeepScreenshot();
			float size = 1.0f;
			int w = (int)(Screen.width*size);
			int h = (int)(Screen.height*size);
			Texture2D tex = new Texture2D (w, w, TextureFormat.RGB24, false);
			var bytes = System.IO.File.ReadAllBytes (LCSocialShareCamera.Instance.ScreenshotFilePath);
			tex.LoadImage (bytes);

			// Shows a square region one screen width on each side, with the pivot at the
			// bottom-left corner.
			image.sprite=Sprite.Create(tex, new Rect(0,0,Screen.width,Screen.width),Vector2.zero);
		});
	}
	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

	public void ShareImage_Facebook()
	{
		Singleton<FirebaseAnalyticsManager>.Instance.LogEvent("ShareImage_Facebook");
		shareUrl=Singleton<StaticSet>.Instance.OpenURLStore;

		shareText=Singleton<StaticSet>.Instance.AppName;
		LCSocialShareUtil.Share (LCSocialShareUtil.Type.Facebook,shareText ,shareUrl);
		ShareStart ();
	}

	public void Click_Share()
	{
				this.gameObject.SetActive(true);
				shareUrl=Singleton<StaticSet>.Instance.OpenURLStoreForShare;
				shareText=Singleton<StaticSet>.Instance.AppName;

				LCSocialShareUtil.Share (LCSocialShareUtil.Type.Any, shareText, shareUrl);
				ShareStart ();

	}

	void ShareStart()
	{
		// Here ShareIsFinish means a share is pending, and Update waits on it.
		ShareIsFinish = true;
		ShareIsCompleted = false;
	}
	void Update()
	{
		if (ShareIsFinish && LCSocialShareUtil.ShareIsFinish()) {
			ShareIsFinish = false;
			
			// Stays Other unless the utility reports the share as completed.
			ShareActivityType = LCSocialShareUtil.ActivityType.Other;
			if (LCSocialShareUtil.ShareIsCompleted ()) {
				Debug.Log ("Share Is Completed.");
				ShareIsCompleted = true;
				ShareActivityType = LCSocialShareUtil.ShareGetActivityType ();
			}

			this.gameObject.SetActive(false);
		}
	}





}
