/*
 * Spawns enemies on timers. Start launches two endless coroutines: one instantiates a random one
 * of three enemy prefabs every 7 seconds, the other instantiates the guaiwucreat prefab every 2
 * seconds. Update stops both once the shared GameControll.life reaches 0.
 */
using UnityEngine;
using System.Collections;

public class EnemyCreat : MonoBehaviour {
	// Use this for initialization
	void Start () {
		guaiwu();
	}
	
	// Update is called once per frame
	void Update () {
		if (GameControll.life==0){
			StopAllCoroutines();		//关停所有的协同
		}
	}
	
	
	//协同函数
	IEnumerator enemycreat(){
		while(true)
		{
			yield return new WaitForSeconds(7.0f);
			randomcreat();
			Debug.Log("creat");
		}
	}
	IEnumerator guaiwucreat(){
		while (true){
			yield return new WaitForSeconds(2);
			Debug.Log("111");
			GameObject guaiwu1 = Resources.Load("guaiwucreat") as GameObject;
			// Each prefab is placed at the position stored in the prefab asset itself, so the
			// spawn point is set in the asset and not here.
			Instantiate(guaiwu1, guaiwu1.transform.position,Quaternion.identity);

		}
	}
	
	
	//动态生成怪物，随机产生
	void randomcreat() {
		// The integer overload excludes the upper bound, so 0, 1 and 2 each map to one case with
		// equal chance.
		int enemy = Random.Range (0,3);		//随机产生0~2之间的整数
		switch(enemy)
		{
		case 0:
			GameObject obj1 = Resources.Load("Enemy1") as GameObject; 
			Instantiate(obj1, obj1.transform.position,Quaternion.identity);
			break;
		case 1:
			GameObject obj2 = Resources.Load("Enemy2") as GameObject;
			Instantiate(obj2, obj2.transform.position,Quaternion.identity);
			break;			
		case 2:
			GameObject obj3 = Resources.Load("Enemy3") as GameObject;
			Instantiate(obj3, obj3.transform.position,Quaternion.identity);
			break;			
		}
	}
	
	//动态怪物生成，调用协同函数
	public void guaiwu(){
		StartCoroutine(enemycreat());
		StartCoroutine(guaiwucreat());
	}
}
