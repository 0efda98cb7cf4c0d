/*
 * Fades a TextMesh or, failing that, a SpriteRenderer back and forth between MinAlpha and MaxAlpha
 * at speed alpha units per second, keeping the target's RGB. Each enable restarts the direction
 * from StartAlphaMode but keeps the current alpha.
 */
using UnityEngine;

public class AlphaAnimation : MonoBehaviour
{

    public float MaxAlpha;
    public float MinAlpha;
    private bool AlphaMode;
    private float alpha;
    public float speed;
    public bool StartAlphaMode;
    public TextMesh TargetText;
    public SpriteRenderer TargetSprite;

    void OnEnable()
    {
        AlphaMode = StartAlphaMode;
    }
    
    // Update is called once per frame
    void Update()
    {

        if (AlphaMode)
        {
            alpha += Time.deltaTime * speed;

            // The bound is checked after the step, so alpha can pass MaxAlpha by up to one frame's
            // step before it turns back; e.g. speed 2 at 60 fps overshoots by less than about
            // 0.033.
            if (alpha > MaxAlpha)
            {
                AlphaMode = false;
            }
        }
        else
        {
            alpha -= Time.deltaTime * speed;

            if (alpha < MinAlpha)
            {
                AlphaMode = true;
            }
        }

        if (TargetText != null)
        {
            TargetText.color = new Color(TargetText.color.r, TargetText.color.g, TargetText.color.b, alpha);
        }
        else if (TargetSprite != null)
        {
            TargetSprite.color = new Color(TargetSprite.color.r, TargetSprite.color.g, TargetSprite.color.b, alpha);
        }
    }
}
