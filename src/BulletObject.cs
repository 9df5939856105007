/*
 * Moves a bullet toward the point given by setStartEnd at speed units per second; it is destroyed
 * on arrival, or on hitting a tin after GameMgr adds score and time.
 */
using UnityEngine;

public class BulletObject : MonoBehaviour {
	public float speed=10;
	private Vector3 end;

	public void setStartEnd(Vector3 e){
		end=e;
	}

	void Update () {
		transform.position=Vector3.MoveTowards(transform.position,end,speed*Time.deltaTime);
		if(transform.position.Equals(end)){
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter(Collision collision){
		if(collision.transform.tag=="tin")
		{
			GameMgr mgr=GameObject.Find("GameMgr").GetComponent<GameMgr>();
			mgr.addScore();
			mgr.addTime();
			Destroy(gameObject);
		}
	}
}
