// Stand-in for the iTween tweening library: FadeTo and ValueTo tween linearly over the frames.
// It is a component on the target, so a tween ends with its target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    private Hashtable args;
    private bool fade;
    private float from;
    private float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // The alpha of the target's SpriteRenderer goes to "a" over "time".
    public static void FadeTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.fade = true;
        tween.from = target.GetComponent<SpriteRenderer>().color.a;
    }

    // After "delay", a number goes from "from" to "to" over "time", sent each frame as "onupdate".
    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.from = tween.Number("from", 0);
    }

    private float Number(string key, float defaultValue)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : defaultValue;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0), time = Number("time", 1);
        if (elapsed < delay) return;
        float progress = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
        float value = from + (Number(fade ? "a" : "to", 0) - from) * progress;
        if (fade)
        {
            SpriteRenderer sprite = GetComponent<SpriteRenderer>();
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, value);
        }
        else
        {
            gameObject.SendMessage((string)args["onupdate"], value, SendMessageOptions.DontRequireReceiver);
        }
        if (progress < 1) return;
        Destroy(this);
        if (args.Contains("oncomplete"))
        {
            var target = (GameObject)(args["oncompletetarget"] ?? gameObject);
            target.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
        }
    }
}
