/*
 * Prepares the screenshot folder and ShareSDK at start, then shares a screen capture to QZone when
 * the button is clicked. A click starts a coroutine that writes the frame to Screenshot.png. Two
 * seconds later, the share content is built pointing at that same file, and this fixed delay is
 * the only thing that puts the write before the share. The back key shuts ShareSDK down and quits.
 * The result handlers only print what the SDK reports.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using cn.sharesdk.unity3d;

public class Demo : MonoBehaviour
{
	public UIButton FX_btn;
	public UITexture UIimage;

	// Use this for initialization
	void Start () 
	{
		string PicPath="/mnt/sdcard/qmjs";	//Android
		// Creating the folder here means the later check in CaptureScreenshot2 normally finds it;
		// CreateDirectory also makes any missing parent folders.
		if(!Directory.Exists(PicPath))	//判断有没有文件夹，如果没有就新建一个
		{
			Directory.CreateDirectory(PicPath);
		}

		// Routes the share button's NGUI click to OnFX_btn, which starts the capture-then-share
		// sequence.
		UIEventListener.Get(FX_btn.gameObject).onClick=OnFX_btn;

		// Tells the SDK which GameObject, by name, to deliver its callbacks to, before the SDK is
		// opened and configured.
		ShareSDK.setCallbackObjectName("Main Camera");
		// Open comes before every setPlatformConfig call below, and each platform is then
		// registered with its own table of settings.
		ShareSDK.open("");

		// Each Hashtable maps the setting names one platform uses to their values, and the names
		// differ from platform to platform.
		Hashtable sinaWeiboConf = new Hashtable();
		sinaWeiboConf.Add("app_key","YOUR_SINAWEIBO_APP_KEY");
		sinaWeiboConf.Add("app_secret","YOUR_SINAWEIBO_APP_SECRET");
		sinaWeiboConf.Add("redirect_uri","http://www.sharesdk.cn");
		ShareSDK.setPlatformConfig(PlatformType.SinaWeibo, sinaWeiboConf);

		Hashtable tecentWeiboConf = new Hashtable();
		tecentWeiboConf.Add("app_key", "YOUR_TENCENTWEIBO_APP_KEY");
		tecentWeiboConf.Add("app_secret", "YOUR_TENCENTWEIBO_APP_SECRET");
		tecentWeiboConf.Add("redirect_uri", "http://www.sharesdk.cn");
		ShareSDK.setPlatformConfig(PlatformType.TencentWeibo, tecentWeiboConf);

		// SMS takes no settings, so a null table is passed; Mail, Print and Copy below are
		// registered the same way.
		ShareSDK.setPlatformConfig (PlatformType.SMS, null);
		
		Hashtable qzoneConf = new Hashtable();
		qzoneConf.Add("app_id", "YOUR_QZONE_APP_ID");
		qzoneConf.Add("app_key", "YOUR_QZONE_APP_KEY");
		ShareSDK.setPlatformConfig(PlatformType.QZone, qzoneConf);

		// This one table, holding only an app_id, is registered for all three WeChat targets:
		// session, timeline and favorites.
		Hashtable wechatConf = new Hashtable();
		wechatConf.Add("app_id", "YOUR_WECHAT_APP_ID");
		ShareSDK.setPlatformConfig(PlatformType.WeChatSession, wechatConf);
		ShareSDK.setPlatformConfig(PlatformType.WeChatTimeline, wechatConf);
		ShareSDK.setPlatformConfig(PlatformType.WeChatFav, wechatConf);
		
		Hashtable qqConf = new Hashtable();
		qqConf.Add("app_id", "YOUR_QQ_APP_ID");
		ShareSDK.setPlatformConfig(PlatformType.QQ, qqConf);
		
		Hashtable facebookConf = new Hashtable();
		facebookConf.Add("api_key", "YOUR_FACEBOOK_API_KEY");
		facebookConf.Add("app_secret", "YOUR_FACEBOOK_APP_SECRET");
		ShareSDK.setPlatformConfig(PlatformType.Facebook, facebookConf);
		
		Hashtable twitterConf = new Hashtable();
		twitterConf.Add ("consumer_key", "YOUR_TWITTER_CONSUMER_KEY");
		twitterConf.Add ("consumer_secret", "YOUR_TWITTER_CONSUMER_SECRET");
		twitterConf.Add ("redirect_uri", "http://www.sharesdk.cn");
		ShareSDK.setPlatformConfig(PlatformType.Twitter, twitterConf);

		Hashtable googleConf = new Hashtable();
		googleConf.Add("client_id", "YOUR_GOOGLEPLUS_CLIENT_ID");
		googleConf.Add("client_secret", "YOUR_GOOGLEPLUS_CLIENT_SECRET");
		googleConf.Add("redirect_uri", "http://localhost");
		ShareSDK.setPlatformConfig(PlatformType.GooglePlus, googleConf);

		Hashtable renrenConf = new Hashtable();
		renrenConf.Add("app_id", "YOUR_RENREN_APP_ID");
		renrenConf.Add("app_key", "YOUR_RENREN_APP_KEY");
		renrenConf.Add("secret_key", "YOUR_RENREN_SECRET_KEY");
		ShareSDK.setPlatformConfig(PlatformType.Renren, renrenConf);
		
		Hashtable kaixinConf = new Hashtable();
		kaixinConf.Add("api_key", "YOUR_KAIXIN_API_KEY");
		kaixinConf.Add("secret_key", "YOUR_KAIXIN_SECRET_KEY");
		kaixinConf.Add("redirect_uri", "http://www.sharesdk.cn/");
		ShareSDK.setPlatformConfig(PlatformType.Kaixin, kaixinConf);
		
		ShareSDK.setPlatformConfig(PlatformType.Mail, null);
		ShareSDK.setPlatformConfig(PlatformType.Print, null);
		ShareSDK.setPlatformConfig(PlatformType.Copy, null);
		
		Hashtable doubanConf = new Hashtable();
		doubanConf.Add("api_key", "YOUR_DOUBAN_API_KEY");
		doubanConf.Add("secret", "YOUR_DOUBAN_SECRET");
		doubanConf.Add("redirect_uri", "http://www.sharesdk.cn");
		ShareSDK.setPlatformConfig(PlatformType.DouBan, doubanConf);
		
		Hashtable evernoteConf = new Hashtable();
		evernoteConf.Add("consumer_key", "YOUR_EVERNOTE_CONSUMER_KEY");
		evernoteConf.Add("consumer_secret", "YOUR_EVERNOTE_CONSUMER_SECRET");
		// host_type is passed as a string, like every value in these tables.
		evernoteConf.Add("host_type", "0");
		ShareSDK.setPlatformConfig(PlatformType.Evernote, evernoteConf);
		
		Hashtable linkedInConf = new Hashtable();
		linkedInConf.Add("api_key", "YOUR_LINKEDIN_API_KEY");
		linkedInConf.Add("secret_key", "YOUR_LINKEDIN_SECRET_KEY");
		linkedInConf.Add("redirect_url", "http://sharesdk.cn");
		ShareSDK.setPlatformConfig(PlatformType.LinkedIn, linkedInConf);

		Hashtable pinterestConf = new Hashtable();
		pinterestConf.Add("client_id", "YOUR_PINTEREST_CLIENT_ID");
		ShareSDK.setPlatformConfig(PlatformType.Pinterest, pinterestConf);
		
		Hashtable pocketConf = new Hashtable();
		pocketConf.Add("consumer_key", "YOUR_POCKET_CONSUMER_KEY");
		pocketConf.Add("redirect_uri", "pocketapp1234");
		ShareSDK.setPlatformConfig(PlatformType.Pocket, pocketConf);
		
		Hashtable instapaperConf = new Hashtable();
		instapaperConf.Add("consumer_key", "YOUR_INSTAPAPER_CONSUMER_KEY");
		instapaperConf.Add("consumer_secret", "YOUR_INSTAPAPER_CONSUMER_SECRET");
		ShareSDK.setPlatformConfig(PlatformType.Instapaper, instapaperConf);
		
		Hashtable youdaoNoteConf = new Hashtable();
		youdaoNoteConf.Add("consumer_key", "YOUR_YOUDAONOTE_CONSUMER_KEY");
		youdaoNoteConf.Add("consumer_secret", "YOUR_YOUDAONOTE_CONSUMER_SECRET");
		youdaoNoteConf.Add("oauth_callback", "http://www.sharesdk.cn/");
		youdaoNoteConf.Add("host_type", "1");
		ShareSDK.setPlatformConfig(PlatformType.YouDaoNote, youdaoNoteConf);
		
		Hashtable sohuKanConf = new Hashtable();
		sohuKanConf.Add("app_key", "YOUR_SOHUKAN_APP_KEY");
		sohuKanConf.Add("app_secret", "YOUR_SOHUKAN_APP_SECRET");
		sohuKanConf.Add("redirect_uri", "http://sharesdk.cn");
		ShareSDK.setPlatformConfig(PlatformType.SohuKan, sohuKanConf);

		Hashtable flickrConf = new Hashtable();
		flickrConf.Add("api_key", "YOUR_FLICKR_API_KEY");
		flickrConf.Add("api_secret", "YOUR_FLICKR_API_SECRET");
		ShareSDK.setPlatformConfig(PlatformType.Flickr, flickrConf);
		
		Hashtable tumblrConf = new Hashtable();
		tumblrConf.Add("consumer_key", "YOUR_TUMBLR_CONSUMER_KEY");
		tumblrConf.Add("consumer_secret", "YOUR_TUMBLR_CONSUMER_SECRET");
		tumblrConf.Add("callback_url", "http://sharesdk.cn");
		ShareSDK.setPlatformConfig(PlatformType.Tumblr, tumblrConf);

		Hashtable dropboxConf = new Hashtable();
		dropboxConf.Add("app_key", "YOUR_DROPBOX_APP_KEY");
		dropboxConf.Add("app_secret", "YOUR_DROPBOX_APP_SECRET");
		ShareSDK.setPlatformConfig(PlatformType.Dropbox, dropboxConf);

		Hashtable instagramConf = new Hashtable();
		instagramConf.Add("client_id", "YOUR_INSTAGRAM_CLIENT_ID");
		instagramConf.Add("client_secret", "YOUR_INSTAGRAM_CLIENT_SECRET");
		instagramConf.Add("redirect_uri", "http://sharesdk.cn");
		ShareSDK.setPlatformConfig(PlatformType.Instagram, instagramConf);
		
		Hashtable vkontakteConf = new Hashtable();
		vkontakteConf.Add("application_id","YOUR_VKONTAKTE_APPLICATION_ID");
		vkontakteConf.Add("secret_key","YOUR_VKONTAKTE_SECRET_KEY");
		ShareSDK.setPlatformConfig(PlatformType.VKontakte,vkontakteConf);
	}

	//截屏并保存到本地
	private IEnumerator CaptureScreenshot2()
	{
		// Waits until the current frame has finished rendering, so ReadPixels copies the completed
		// frame rather than a partly drawn one.
		yield return new WaitForEndOfFrame();  
		// Multiplying by 0 and 1 gives a rectangle from the bottom-left corner that covers the
		// whole screen, for example 1280x720 pixels on a 1280x720 display.
		Rect rect = new Rect(Screen.width*0, Screen.height*0,Screen.width*1,Screen.height*1);
		// RGB24 drops alpha and the false argument skips mipmaps, so the texture is exactly the
		// screen size.
		Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
		// Copies from the active render target into the texture at offset 0,0, and Apply then
		// commits the copied pixels to the texture before encoding.
		screenShot.ReadPixels(rect, 0, 0);  
		screenShot.Apply(); 
		byte[] bytes = screenShot.EncodeToPNG();  
		Destroy(screenShot);
		string filename="/mnt/sdcard/qmjs";	//Android

		if (!Directory.Exists(filename))	//判断有没有文件夹，如果没有就新建一个
		{
			Directory.CreateDirectory(filename);
		}

		// The file name is always the same, so each capture overwrites the last one; fengxiang and
		// LoadLocalImage read this exact path.
		filename += "/Screenshot.png";  
		File.WriteAllBytes(filename, bytes);  
		Debug.Log(string.Format("截屏了一张图片: {0}", filename)); 
	}

	//显示图片
	private IEnumerator LoadLocalImage() //加载本机图片
	{
		// This is a file URL to the same path that CaptureScreenshot2 writes, because WWW loads
		// local files through the file scheme.
		string filePath="file:///mnt/sdcard/qmjs/Screenshot.png";   //Android

		Debug.Log("getting local image:" + filePath); 
		WWW www = new WWW(filePath);
		// Yielding the WWW suspends the coroutine until the load completes, and the loaded texture
		// is then shown on UIimage.
		yield return www;
		UIimage.mainTexture= www.texture;
	}

	public void fengxiang()
	{
		// Builds the share content as string keys read by ShareSDK, and only the QZone platform is
		// targeted here.
		Hashtable content = new Hashtable();
		content["content"]="全民竞速";
		
		string imagePath="/mnt/sdcard/qmjs/Screenshot.png";

		// Points at the file that CaptureScreenshot2 writes, so the shared image is whatever
		// capture last reached that file.
		content["image"] =imagePath;
		content["title"] ="全民竞速好酷喔！~";
		content["description"] = "test description";
		content["url"] = "http://www.baidu.com";
		// The ContentType enum is cast to its integer and sent as a string, which marks this as an
		// image share.
		content["type"] = System.Convert.ToString((int)ContentType.Image);
		content["siteUrl"] = "http://www.baidu.com";
		content["site"] = "全民竞速";
		content["musicUrl"] = "http://mp3.mwap8.com/destdir/Music/2009/20090601/ZuiXuanMinZuFeng20090601119.mp3";
		// ShareResultHandler is the callback for this share; it prints the outcome and changes no
		// game state.
		ShareResultEvent callback = new ShareResultEvent(ShareResultHandler);
		ShareSDK.shareContent(PlatformType.QZone, content, callback);
	}

	public void OnFX_btn(GameObject go)
	{
		// The capture runs as a coroutine and finishes at the end of this frame, but the share is
		// scheduled separately.
		StartCoroutine(CaptureScreenshot2());
		// The two-second Invoke is what puts the share after the file write, and pressing the
		// button again within that time schedules another share.
		Invoke("fengxiang",2f);
	}

	// Update is called once per frame
	void Update () 
	{
		// The back key here skips any in-game dialog: it closes ShareSDK first, then quits the
		// application.
		if(Input.GetKeyDown(KeyCode.Escape))	//按下返回键退出游戏
		{
			ShareSDK.close();
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Prints the authorization outcome; on Fail it reads error_code and error_msg from the error
	/// table.
	/// </summary>
	void AuthResultHandler (ResponseState state, PlatformType type, Hashtable error)
	{
		if (state == ResponseState.Success)
			print ("success !");
		else if (state == ResponseState.Fail)
			print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
		else if (state == ResponseState.Cancel)
			print ("cancel !");
	}

	/// <summary>
	/// On Success it prints the user table as JSON through MiniJSON, and Fail and Cancel are
	/// handled as in AuthResultHandler.
	/// </summary>
	void GetUserInfoResultHandler (ResponseState state, PlatformType type, Hashtable user, Hashtable error) 
	{
		if (state == ResponseState.Success) 
		{
			print ("get user result :");
			print (MiniJSON.jsonEncode(user));
		}
		else if (state == ResponseState.Fail)
			print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
		else if (state == ResponseState.Cancel)
			print ("cancel !");
	}

	/// <summary>
	/// Receives the result of the share started in fengxiang; on Success it prints shareInfo as
	/// JSON.
	/// </summary>
	void ShareResultHandler (ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
	{
		if (state == ResponseState.Success)
		{
			print ("share result :");
			print (MiniJSON.jsonEncode(shareInfo));
		}
		else if (state == ResponseState.Fail)
			print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
		else if (state == ResponseState.Cancel)
			print ("cancel !");
	}

	/// <summary>
	/// On Success it prints the friends list as JSON, using the same share result label as the
	/// share handler.
	/// </summary>
	void GetFriendsResultHandler (ResponseState state, PlatformType type, ArrayList friends, Hashtable error) 
	{
		if (state == ResponseState.Success)
		{
			print ("share result :");
			print (MiniJSON.jsonEncode(friends));
		}
		else if (state == ResponseState.Fail)
			print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
		else if (state == ResponseState.Cancel)
			print ("cancel !");
	}

	/// <summary>
	/// On Success it prints the credential table as JSON, and the other states print as in the
	/// handlers above.
	/// </summary>
	void GetTokenResultHandler (ResponseState state, PlatformType type, Hashtable credential,Hashtable error) 
	{
		if (state == ResponseState.Success) 
		{
			print ("share result :");
			print (MiniJSON.jsonEncode(credential));
		}
		else if (state == ResponseState.Fail)
			print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
		else if (state == ResponseState.Cancel)
			print ("cancel !");
	}

}
