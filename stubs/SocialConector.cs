// Stand-in for the social share plugin: it prints the post it would send, and says when the
// image to attach is not there.
using UnityEngine;

public class SocialConector
{
    public enum ServiceType { TWITTER }

    public static void PostMessage(ServiceType type, string message, string url, string imagePath)
    {
        Debug.Log(type + " post: " + message + " " + url + (System.IO.File.Exists(imagePath) ? " image " : " no image at ") + imagePath);
    }
}
