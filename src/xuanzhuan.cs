using UnityEngine;

/// <summary>
/// Moves and spins a thrown weapon; on a trigger hit its tag decides whether the monster dies or
/// the weapon is lost.
/// </summary>
public class xuanzhuan : MonoBehaviour
{
	public float speed;
	public float speed2;
	public tk2dSpriteAnimator death;
	public AudioClip shixiangguiM;
	public AudioClip youlingM;
	public AudioClip guihuaixiangM;
	public AudioClip wolfM;
	// Use this for initialization
	void Start ()
    {
		death = GetComponent<tk2dSpriteAnimator> ();
	}
	
	// Update is called once per frame
	void Update ()
    {
		// Rotation is in degrees per second around Z, so the sprite spins while flying.
		transform.Rotate(0,0,speed * Time.deltaTime);
		// Translate in world space, so the weapon flies straight right whatever its spin.
		transform.Translate(Vector3.right* Time.deltaTime* speed2, Space.World);
		// Weapons only fly rightward off screen here; leaving at the left is not checked.
		if (transform.position.x >6.5f) {
			Destroy (this.gameObject);
		}
	}
	void OnTriggerEnter(Collider other)
    {
		if (tag == "shizijiaF" && other.tag == "wolf") {
			Destroy (other.gameObject);
			EffectMusicController.Instance.Play(wolfM);
			// Zeroing both speeds freezes the weapon so the death animation plays in place before
			// the 0.3 second delayed destroy; with its collider off it meets nothing more.
			death.Play ("death");
			speed = 0;
			speed2 = 0;
			collider.enabled = false;
			Score.gamescore += 20;
			Destroy(this.gameObject,0.3f);
		}
		if (tag == "zhanfuF" && other.tag == "shixianggui") {
			Destroy (other.gameObject);
			EffectMusicController.Instance.Play(shixiangguiM);
			death.Play ("death");
			speed = 0;
			speed2 = 0;
			collider.enabled = false;
			Score.gamescore += 20;
			Destroy(this.gameObject,0.3f);
		}
		if (tag == "chuziF" && other.tag == "guihuaxiang") {
			Destroy (other.gameObject);
			EffectMusicController.Instance.Play(guihuaixiangM);
			death.Play ("death");
			speed = 0;
			speed2 = 0;
			collider.enabled = false;
			Score.gamescore += 20;
			Destroy(this.gameObject,0.3f);
		}
		if (tag == "feidaoF" && other.tag == "youling") {
			Destroy (other.gameObject);
			EffectMusicController.Instance.Play(youlingM);
			death.Play ("death");
			speed = 0;
			speed2 = 0;
			collider.enabled = false;
			Score.gamescore += 20;
			Destroy(this.gameObject,0.3f);
		}
		// Each weapon tag lists the three monster tags it cannot defeat; any other tag leaves the
		// weapon flying.
		if (tag == "shizijiaF") {
			if (other.tag == "guihuaxiang" || other.tag == "youling" || other.tag == "shixianggui") {
				Destroy (this.gameObject);
			}
		}
		if (tag == "zhanfuF") {
			if (other.tag == "wolf" || other.tag == "guihuaxiang" || other.tag == "youling") {
				Destroy (this.gameObject);
			}
		}
		if (tag == "chuziF") {
			if (other.tag == "wolf" || other.tag == "youling" || other.tag == "shixianggui") {
				Destroy (this.gameObject);
			}
		}
		if (tag == "feidaoF") {
			if (other.tag == "guihuaxiang" || other.tag == "wolf" || other.tag == "shixianggui") {
				Destroy (this.gameObject);
			}
		}
	}
}
