/*
 * Drives the player: presses on five tk2d UI items either spawn a thrown weapon prefab or start a
 * jump, and each frame the weapon counts held as static fields on PlayCollider are shown in text
 * meshes. Firing reads and decrements those shared counts, and both firing and jumping are blocked
 * while GameControll.ispause is set. Collision callbacks toggle touchingPlatform, which gates
 * jumping, and staying in contact with objects tagged window or wood snaps the player's height
 * onto them.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {

    public float speed = 400f;
    private Vector3 startPos;
    private Vector3 chongzhipos;
    public tk2dSprite player;
    public tk2dSpriteAnimator run;
    public tk2dUIItem fire;
    public tk2dUIItem shizijia;
    public tk2dUIItem chuizi;
    public tk2dUIItem futou;
    public tk2dUIItem jump;
    public tk2dTextMesh shizijiacount;
    public tk2dTextMesh feidaocount;
    public tk2dTextMesh futoucount;
    public tk2dTextMesh chuizicount;

    public AudioClip sheji;
    public AudioClip jumpM;

    public float xiali;

    public float speedup;

    private float other_y ;
    private float distance_y ;

    // Use this for initialization
    void Start() {
        // Update restores this position once x reaches -5 or less, which also resets y and z.
        startPos = new Vector3(-5, -2.088f,-2);
        // Each lookup needs an active object with exactly this name that holds the component, or
        // the chained GetComponent call throws.
        fire = GameObject.Find("feidaobutton").GetComponent<tk2dUIItem>();
        shizijia = GameObject.Find("shizijiabutton").GetComponent<tk2dUIItem>();
        chuizi = GameObject.Find("chuizibutton").GetComponent<tk2dUIItem>();
        futou = GameObject.Find("futouobutton").GetComponent<tk2dUIItem>();
        jump = GameObject.Find("jumpbutton").GetComponent<tk2dUIItem>();
        player = gameObject.GetComponent<tk2dSprite>();
        run = gameObject.GetComponent<tk2dSpriteAnimator>();
        shizijiacount = GameObject.Find("shizijiacount").GetComponent<tk2dTextMesh>();
        feidaocount = GameObject.Find("feidaocount").GetComponent<tk2dTextMesh>();
        futoucount = GameObject.Find("futoucount").GetComponent<tk2dTextMesh>();
        chuizicount = GameObject.Find("chuizicount").GetComponent<tk2dTextMesh>();        
    }

    void OnEnable() {
        // All five buttons share one handler, which tells them apart by reference; OnDisable
        // removes the same subscriptions.
        fire.OnDownUIItem += OnClick;
        shizijia.OnDownUIItem += OnClick;
        chuizi.OnDownUIItem += OnClick;
        futou.OnDownUIItem += OnClick;
        jump.OnDownUIItem += OnClick;
    }//enable

    void OnDisable() {
        fire.OnDownUIItem -= OnClick;
        shizijia.OnDownUIItem -= OnClick;
        chuizi.OnDownUIItem -= OnClick;
        futou.OnDownUIItem -= OnClick;
        jump.OnDownUIItem -= OnClick;
    }//disable

    void OnClick(tk2dUIItem item) {
        // Each weapon branch needs the game unpaused and a count of at least 1. It plays the shot
        // sound, spawns the named Resources prefab at the player's position with no rotation, then
        // takes one from the count, so a count of 1 allows one more throw and leaves 0.
        if (item == fire) {
            if (!GameControll.ispause && PlayCollider.feidaonumber>=1)
            {
                EffectMusicController.Instance.Play(sheji);
                GameObject weapon = Resources.Load("Knife") as GameObject;
                Instantiate(weapon, transform.position, Quaternion.identity);
                PlayCollider.feidaonumber--;
            }           
        }
        if (item == shizijia )
        {
            if (!GameControll.ispause && PlayCollider.shizijianumber>=1)
            {
                EffectMusicController.Instance.Play(sheji);
                GameObject weapon = Resources.Load("shizijia") as GameObject;
                Instantiate(weapon, transform.position, Quaternion.identity);
                PlayCollider.shizijianumber--;
            }
        }//shizijian
        if (item == chuizi )
        {
            if (!GameControll.ispause && PlayCollider.chuizinumber>=1)
            {
                EffectMusicController.Instance.Play(sheji);
                GameObject weapon = Resources.Load("chuizi") as GameObject;
                Instantiate(weapon, transform.position, Quaternion.identity);
                PlayCollider.chuizinumber--;
            }
        }//chuizi
        if( item == futou)
        {
            if (!GameControll.ispause && PlayCollider.futounumber>=1)
            {
                EffectMusicController.Instance.Play(sheji);
                GameObject weapon = Resources.Load("futou") as GameObject;
                Instantiate(weapon, transform.position, Quaternion.identity);
                PlayCollider.futounumber--;
            }
        }//futou
        if (item == jump)
        {
            // A jump also needs touchingPlatform and GameControll.ismove to be set.
            if (!GameControll.ispause && touchingPlatform && GameControll.ismove) {
                // This uses the default ForceMode.Force, so the resulting lift depends on the
                // rigidbody's mass and the fixed timestep as well as on speedup.
                GetComponent<Rigidbody>().AddForce(0, speedup, 0);
                EffectMusicController.Instance.Play(jumpM);
                run.Play("Jump");
                // Cleared at once so that a second press before the next collision cannot jump
                // again.
                touchingPlatform = false;
            }            
        }
    }

    // Update is called once per frame
    void Update() {        
        shizijiacount.text = "" + PlayCollider.shizijianumber;
        feidaocount.text = "" + PlayCollider.feidaonumber;
        futoucount.text = "" + PlayCollider.futounumber;
        chuizicount.text = "" + PlayCollider.chuizinumber;

        // Between x -4.59 and -1.57 the player drifts right at one unit per second. At -1.55 or
        // beyond it drifts left at half that rate, and between the two it holds still. At x -3
        // with a 0.02 s frame, it moves 0.02 to the right.
        if(transform.position.x>=-4.59)
        {
            if (transform.position.x <= -1.57)
            {
                transform.Translate(Vector3.right * Time.deltaTime);
            }
        }
        if (transform.position.x <= -5) {
            transform.position = startPos;
        }
        if (transform.position.x >=-1.55f)
        {
            transform.Translate(Vector3.left * Time.deltaTime*0.5f);
        }
    }
    public bool touchingPlatform = true;
    /// <summary>
    /// Any collision, whatever its tag, counts as landing and allows jumping again.
    /// </summary>
    void OnCollisionEnter(Collision other) {
        run.Play("Run");
            touchingPlatform = true;        
    }

    //玩家站到npc上面
    void OnCollisionStay(Collision other) {
        // Only while y is strictly between -1.25 and -0.414 is the player snapped to the window's
        // y minus xiali minus 0.2; with the window at y 0 and xiali 0.5 that gives -0.7.
        if(other.gameObject.tag=="window")
        {
            if (transform.position.y>-1.25f)
            {
                if (transform.position.y<-0.414f)
                {
                    other_y = other.transform.position.y;

                    distance_y = other_y - transform.position.y;
                    transform.position = new Vector3(transform.position.x,other.transform.position.y- xiali-0.2f,-2);
                }
            }
        }

        // Wood uses a band from -1.2 to -0.18 and has no extra 0.2 offset, so the same numbers
        // give -0.5.
        if (other.gameObject.tag == "wood")
        {
            if (transform.position.y > -1.2f)
            {
                if (transform.position.y < -0.18f)
                {
                    other_y = other.transform.position.y;

                    distance_y = other_y - transform.position.y;
                    transform.position = new Vector3(transform.position.x, other.transform.position.y - xiali, -2);
                }
            }
        }
    }
    //玩家离开地面-碰撞退出
    void OnCollisionExit() {
        touchingPlatform = false;//设置状态-->不在地面
    }
}
