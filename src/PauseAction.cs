/*
 * While enabled, sets the global ConstTable.PauseFlg and types out "PAUSE..." one character every
 * 0.3 s, clearing and restarting after all eight characters have shown.
 */
using UnityEngine;

public class PauseAction : MonoBehaviour
{

    public TextMesh PauseText;
    private string PauseMessage = "PAUSE...";
    private int Count;
    private float timing;

    void OnDisable()
    {
        ConstTable.PauseFlg = false;
    }

    void OnEnable()
    {
        ConstTable.PauseFlg = true;
        PauseText.text = "";
        timing = 0.2f;
    }

    void Update()
    {
        timing += Time.deltaTime;
        if (timing > 0.3f)
        {
            timing = 0;
            Count++;
        }
        if (Count > PauseMessage.Length)
        {
            Count = 0;
            // Starting at 0.2 rather than 0 makes the first character of each cycle appear after
            // about 0.1 s.
            timing = 0.2f;
        }
        PauseText.text = PauseMessage.Substring(0, Count);

    }
}
