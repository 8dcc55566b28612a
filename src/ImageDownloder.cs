/*
 * Downloads one banner image when the object starts and shows it at native size on the RawImage of
 * the same GameObject; a failed download ends the coroutine without changing the image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageDownloder : MonoBehaviour
{
    private IEnumerator Start()
    {
        Debug.Log("ImageDownloder Start");
 
        // Webで公開している画像のURL
        var url = "http://images.example/banner/app/banner.png";
 
        var www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error)) yield break;
 
        var rawImage = GetComponent<RawImage>();
        rawImage.texture = www.textureNonReadable;
        rawImage.SetNativeSize();

        Debug.Log("ImageDownloder Start end ---");
    }
    
    
}
