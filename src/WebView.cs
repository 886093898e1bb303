/*
 * Opens a fixed page in an in-game web view and pauses play by setting timeScale to 0; ExitWeb
 * destroys the view and restores the saved timescale.
 */
using System;
using UnityEngine;

public class WebView : MonoBehaviour
{
	[HideInInspector]
	public WebViewObject webViewObject;
	public GameObject exitWebView;

	float beforeTime;

	public void StartWebView(){
		string url = "https://www.facebook.com/example-game-page";
		exitWebView.SetActive(true);
		webViewObject =
			(new GameObject("WebViewObject")).AddComponent<WebViewObject>();
		webViewObject.Init(
			cb: (msg) =>
            {
                Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});

		webViewObject.LoadURL(url);
		webViewObject.SetVisibility(true);
		webViewObject.SetMargins(70, 150, 70, 150);
		beforeTime = Time.timeScale;
		Time.timeScale = 0;
	}

	public void ExitWeb(){
		webViewObject = FindObjectOfType<WebViewObject>();
		if(webViewObject != null)
		{
			if (webViewObject.gameObject.activeInHierarchy.Equals(true))
			{
				Destroy(webViewObject.gameObject);
			}
		}
		// Depends on StartWebView having stored beforeTime; if it never ran, the default of 0
		// leaves the game paused.
		Time.timeScale = beforeTime;
		exitWebView.SetActive(false);
	}
}
