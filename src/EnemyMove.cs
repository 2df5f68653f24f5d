using UnityEngine;

/// <summary>
/// Moves the enemy left at a constant 2.5 units per second and removes it off screen or on player
/// death.
/// </summary>
public class EnemyMove : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//怪物匀速移动
		transform.Translate(Vector3.left*Time.deltaTime*2.5f);		
		//如果怪物到达窗口边缘，自动销毁，目的是节约内存
		if (transform.position.x<-8.9)					//根据窗口大小与边缘的距离修改
			Destroy(gameObject);
		// Every live enemy removes itself on the first frame life is 0.
		if (GameControll.life==0){
			Destroy(gameObject);		//角色死亡 怪物停止
		}
	}
}
