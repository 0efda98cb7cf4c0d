/*
 * Plays a frame-by-frame sprite walk cycle on a SpriteRenderer. SetCharacter splits a flat sprite
 * sheet into four-frame direction arrays. Update advances a frame counter on a timer, picks the
 * array named by animationType and shows the current frame. characterType also sets the renderer's
 * sorting layer each frame.
 */
using UnityEngine;

public class AnimationCtrl : MonoBehaviour
{

    public float animationTiming = 1;
    public int speed = 5;
    public Sprite[] right;
    public Sprite[] left;
    public Sprite[] top;
    public Sprite[] bottm;
    private Sprite[] selectAnimationSprite;
    public int animationType;
    private float animationNowTime;
    public SpriteRenderer Character;
    private int animationNum;
    private int animationMax;
    public bool stopAnimation;
    public int characterType;

    // Use this for initialization
    void Start()
    {
        if (Character == null)
        {
            Character = GetComponent<SpriteRenderer>();
        }
    }

    //キャラクター画像のセット　
    void SetCharacter(Sprite[] mSprite)
    {

        // Sprites are taken in runs of four: indices 0-3 go to right, 4-7 to left, 8-11 to top and
        // 12-15 to bottm. Anything past index 15 is ignored, and a shorter sheet leaves the later
        // slots null.
        int num = 0;
        int check = 1;

        // The direction arrays are replaced, not filled in place, so sprites assigned in the
        // Inspector are discarded.
        left = new Sprite[4];
        right = new Sprite[4];
        bottm = new Sprite[4];
        top = new Sprite[4];

        for (int i = 0; i < mSprite.Length; i++)
        {

            if (num > 3)
            {
                num = 0;
                check++;
            }
            switch (check)
            {
                case 2:
                    left[num] = mSprite[i];
                    break;

                case 1:
                    right[num] = mSprite[i];
                    break;

                case 3:
                    top[num] = mSprite[i];
                    break;

                case 4:
                    bottm[num] = mSprite[i];
                    break;
            }
            num++;
        }
        if (Character == null)
        {
            Character = GetComponent<SpriteRenderer>();
        }
        Character.sprite = bottm[0];
    }

    // Update is called once per frame
    void Update()
    {
        if (characterType == 1)
        {
            Character.sortingLayerID = -2;
        }
        else if (characterType == 2)
        {
            Character.sortingLayerID = -1;
        }
        else if (characterType == 3)
        {
            Character.sortingLayerID = -3;
        }
        // The counter grows by deltaTime × speed; with speed 5 and animationTiming 1 it passes the
        // threshold about every 0.2 s, giving five frames per second. animationNum keeps counting
        // even while stopAnimation is set.
        animationNowTime += Time.deltaTime * speed;
        if (animationNowTime > animationTiming) {
                animationNum++;
            animationNowTime = 0;
        }

        if (Character != null && !stopAnimation) {

			switch(animationType) {
			case 0:
				selectAnimationSprite = null;
				break;
			case 1:
				selectAnimationSprite = right;
				break;
			case 2:
				selectAnimationSprite = left;
				break;
			case 3:
				selectAnimationSprite = top;
				break;
			case 4:
				selectAnimationSprite = bottm;
				break;
			// Builds a one-frame-per-direction spin from the first frame of each array, allocated
			// anew every frame.
			case 5:
				selectAnimationSprite = new Sprite[4];
				selectAnimationSprite[0] = right[0];
				selectAnimationSprite[1] = bottm[0];
				selectAnimationSprite[2] = left[0];
				selectAnimationSprite[3] = top[0];
				break;
			}
			
			if (selectAnimationSprite != null) {
				
				animationMax = selectAnimationSprite.Length;
				if (animationMax > 0) {
					// animationNum is shared by all directions, so a new direction starts on the
					// current frame index; it wraps to 0 once it runs past the selected array's
					// last index.
					if (animationMax - 1 < animationNum){
						animationNum = 0;
					}
					Character.sprite = selectAnimationSprite[animationNum];
				}
			}
		}
    }
}
