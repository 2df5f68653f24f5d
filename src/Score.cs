/*
 * Resets the static score at start, then every frame mirrors the score and GameControll.life into
 * text meshes and keeps the saved high score up to date.
 */
using UnityEngine;

public class Score : MonoBehaviour {

    public static int gamescore;
    public tk2dTextMesh scoretext;
    public tk2dTextMesh lifetext;
    public tk2dTextMesh lastscore;
    public tk2dTextMesh best;
	// Use this for initialization
	void Start () {
        gamescore = 0;
        scoretext = GameObject.Find("Score").GetComponent<tk2dTextMesh>();
        lifetext = GameObject.Find("lifetext").GetComponent<tk2dTextMesh>();
        lastscore = GameObject.Find("lastscore").GetComponent<tk2dTextMesh>();
        best = GameObject.Find("best").GetComponent<tk2dTextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
        scoretext.text = "" + gamescore;
        lastscore.text = "" + gamescore;
        lifetext.text = "" + GameControll.life;

        // PlayerPrefs.GetInt returns 0 for a missing key, so the first positive score is saved as
        // the best.
        if (gamescore>PlayerPrefs.GetInt("13797_highest"))
        {
            PlayerPrefs.SetInt("13797_highest", gamescore);
        }
        best.text = "" + PlayerPrefs.GetInt("13797_highest");
	}
}
