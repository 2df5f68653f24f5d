/*
 * Handles the player's trigger contacts. Pickups are destroyed for 5 points and raise a matching
 * static counter to at most 5, and fate gives 10 points plus a life capped at 3. Each shixianggui,
 * wolf or youling contact kills the enemy after 0.3 s for 10 points, and the player's height
 * decides whether it is a stomp or costs a life. Score and lives sit in static fields on Score and
 * GameControll.
 */
using UnityEngine;

public class PlayCollider : MonoBehaviour
{
	
	/// <summary>
	/// Start fills both from the same tk2dSpriteAnimator component.
	/// </summary>
	public tk2dSpriteAnimator death, run;

	public AudioClip shixiangguiM;
	public AudioClip youlingM;
	public AudioClip guihuaixiangM;
	public AudioClip wolfM;

	public int gaodu;
	public bool first = true;

	/// <summary>
	/// Static, so shared by every PlayCollider; each starts at 1.
	/// </summary>
	public static int feidaonumber = 1;
	public static int shizijianumber = 1;
	public static int futounumber = 1;
	public static int chuizinumber = 1;


	void Start()
	{

		death = (tk2dSpriteAnimator)GetComponent("tk2dSpriteAnimator");
		run = (tk2dSpriteAnimator)GetComponent("tk2dSpriteAnimator");


	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnTriggerEnter(Collider other)
	{

		if (other.tag == "chuzi")
		{

			Destroy(other.gameObject);
			// The check comes before the increment, so 4 still becomes 5 and 5 stays.
			if (chuizinumber <= 4)
			{
				chuizinumber++;
			}
			Score.gamescore = Score.gamescore + 5;

		}

		if (other.tag == "zhanfu")
		{
			Destroy(other.gameObject);
			Score.gamescore = Score.gamescore + 5;
			if (futounumber <= 4)
			{
				futounumber++;
			}

		}

		if (other.tag == "shizijia")
		{
			Destroy(other.gameObject);
			Score.gamescore = Score.gamescore + 5;
			if (shizijianumber <= 4)
			{
				shizijianumber++;
			}
		}

		if (other.tag == "feidao")
		{
			Destroy(other.gameObject);
			Score.gamescore = Score.gamescore + 5;

			if (feidaonumber <= 4)
			{
				feidaonumber++;
			}
		}


		if (other.tag == "fate")
		{
			Destroy(other.gameObject);
			Score.gamescore = Score.gamescore + 10;

			if (GameControll.life <= 2)
			{
				GameControll.life++;
			}

		}

		if (other.tag == "shixianggui" || other.tag == "wolf" || other.tag == "youling")
		{
			// A stomp needs the player more than 0.5 above the enemy, e.g. enemy y 1 needs player
			// y above 1.5.
			if (transform.position.y > other.transform.position.y + 0.5f)
			{
				Destroy(other.gameObject, 0.3f);

				other.transform.gameObject.GetComponent<tk2dSpriteAnimator>().Play("death");


				if (other.tag == "shixianggui")
				{
					EffectMusicController.Instance.Play(shixiangguiM);

					// Only shixianggui stomps bounce the player upward.
					rigidbody.velocity = new Vector3(0, 10, 0);
				}

				if (other.tag == "wolf")
				{
					EffectMusicController.Instance.Play(wolfM);

				}
				if (other.tag == "youling")
				{
					EffectMusicController.Instance.Play(youlingM);
				}

				Score.gamescore = Score.gamescore + 10;
			}

		}
		if (other.tag == "shixianggui" || other.tag == "wolf" || other.tag == "youling")
		{
			// The complement of the stomp test, so the enemy still dies and scores but a life is
			// lost.
			if (transform.position.y <= other.transform.position.y + 0.5f)
			{
				Destroy(other.gameObject, 0.3f);

				if (other.tag == "shixianggui")
				{
					EffectMusicController.Instance.Play(shixiangguiM);
				}

				if (other.tag == "wolf")
				{
					EffectMusicController.Instance.Play(wolfM);

				}
				if (other.tag == "youling")
				{
					EffectMusicController.Instance.Play(youlingM);
				}

				other.transform.gameObject.GetComponent<tk2dSpriteAnimator>().Play("death");

				GameControll.life--;
				Score.gamescore = Score.gamescore + 10;
			}

	
		}

		// Costs a life whatever the player's height.
		if (other.tag == "guihuaxiang")
		{

			if (other.tag == "guihuaxiang")
			{
				EffectMusicController.Instance.Play(guihuaixiangM);
			}


			other.transform.gameObject.GetComponent<tk2dSpriteAnimator>().Play("death");


			Destroy(other.gameObject, 0.3f);
			Score.gamescore = Score.gamescore + 10;
			GameControll.life--;

		}


	}
}
