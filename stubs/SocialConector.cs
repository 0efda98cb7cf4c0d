// Stand-in for the social share plugin: it prints the post it would send.
using UnityEngine;

public class SocialConector
{
    public enum ServiceType { TWITTER }

    public static void PostMessage(ServiceType type, string message, string url, string imagePath)
    {
        Debug.Log(type + " post: " + message + " " + url + " image " + imagePath);
    }
}
