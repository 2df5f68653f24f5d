/*
 * Moves this object left at 3.5 units per second. It destroys the object once x passes -8.9 or
 * lives reach zero. On the first trigger contact with a "player"-tagged collider whose y is more
 * than 0.5 above its own, it launches that player upward once.
 */
using UnityEngine;

public class guaiwuMove : MonoBehaviour {
    private bool first;
    public tk2dSprite player;
    public tk2dSpriteAnimator jumper;
    // Use this for initialization
    void Start()
    {
        first = true;
        player = GetComponent<tk2dSprite>();
        jumper = GetComponent<tk2dSpriteAnimator>();
    }

    void Update()
    {
        transform.Translate(Vector3.left*Time.deltaTime*3.5f);

        //离开屏幕销毁
        if (transform.position.x < -8.9)
        {
            Destroy(gameObject);
        }
        //消失
        if (GameControll.life==0)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(first)
        {
            if(other.tag == "player")
            {
                // With this object at y -2, the player must be above -1.5.
                if(transform.position.y+0.5f<other.transform.position.y)
                {
                    first = false;
                    // Replacing the velocity also zeroes the player's x and z motion.
                    other.GetComponent<Rigidbody>().velocity = new Vector3(0,10,0);
                    jumper.Play("Jump");
                }
            }
        }        
    }
}
