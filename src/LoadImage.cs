/*
 * On Start, three independent coroutines each check that some network is reachable and then fetch
 * an image, a link text and a status text from the server. They store the results on
 * GameManager.Instance as texture, link and boolyesno. The coroutines finish in any order, so code
 * reading those fields can't assume all three are set, or that any is set when offline or when a
 * request fails.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
public class LoadImage : MonoBehaviour
{
    string WebUrl;
    Texture2D tex;
    WWW Link;

    void Start()
    {
        StartCoroutine(LoadImageInternet());
        StartCoroutine(GetTextLInk());
        StartCoroutine(GetTextBool());
    }


    IEnumerator LoadImageInternet()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            WebUrl = "http://203.0.113.10/unity-ads/api/getAdImg?id=7";
            // The 4×4 size is only initial, because LoadImageIntoTexture resizes the texture to
            // the downloaded image.
            tex = new Texture2D(4, 4, TextureFormat.DXT1, false);
            Link = new WWW(WebUrl);
            // Yielding the WWW suspends the coroutine until the download completes.
            yield return Link;
            // On a failed download GameManager.Instance.texture keeps its previous value.
            if (string.IsNullOrEmpty(Link.error))
            {
                Link.LoadImageIntoTexture(tex);
                GameManager.Instance.texture = tex;
            }
            Link.Dispose();
        }

    }

    //以下获取链接文字
    IEnumerator GetTextLInk()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            using (UnityWebRequest www = UnityWebRequest.Get("http://203.0.113.10/unity-ads/api/getAdPs?id=7"))
            {
                yield return www.SendWebRequest();

                // On a network or HTTP failure only the error is logged, and
                // GameManager.Instance.link keeps its previous value.
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.Log(www.error);
                }
                else
                {
                    GameManager.Instance.link = www.downloadHandler.text;
                    Debug.Log(www.downloadHandler.text);
                    // 解析出来的数据
                    byte[] results = www.downloadHandler.data;
                }
            }
        }
    }


    //以下获取布尔值
    IEnumerator GetTextBool()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            using (UnityWebRequest www = UnityWebRequest.Get("http://203.0.113.10/unity-ads/api/getAdStatus?id=7"))
            {
                yield return www.SendWebRequest();

                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.Log(www.error);
                }
                else
                {
                    Debug.Log(www.downloadHandler.text);
                    // The body is stored as raw text and is not parsed into a bool.
                    GameManager.Instance.boolyesno = www.downloadHandler.text;
                    // 解析出来的数据
                    byte[] results = www.downloadHandler.data;
                }
            }
        }
    }


}
