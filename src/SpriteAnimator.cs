/*
 * Cycles childImage through animationSprites, starting 0.1 seconds after Awake and then every 0.03
 * seconds, wrapping back to the first sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimator : MonoBehaviour {

	public Sprite[] animationSprites;
	public Image childImage;
	int i = 0;

	private void Awake()
	{
		InvokeRepeating("ChangeAnimationImage", 0.1f, 0.03f);
	}

	void ChangeAnimationImage()
	{
		if (i == animationSprites.Length) {
			i = 0;
		}
		childImage.sprite = animationSprites [i];
		i++;
	}
}
