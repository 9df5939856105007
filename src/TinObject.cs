/*
 * A tin shows texture[0] until a "bullet" collider hits it. Then it spawns sparks, is knocked up
 * with spin, plays its sound if it has one, and switches to texture[1]. It is destroyed on
 * reaching "bottom".
 */
using UnityEngine;

public class TinObject : MonoBehaviour {
		public Material[] texture;
		public ParticleSystem sparkPS;

		void Start () {
			renderer.material=texture[0];
		}
		
		// Update is called once per frame
		void Update () {
			
		}

		void OnCollisionEnter(Collision collision){
			if(collision.transform.tag=="bullet")
			{
					Instantiate(sparkPS,transform.position,Quaternion.identity);
					gameObject.rigidbody.AddForce(new Vector3(0,730,0));
					gameObject.rigidbody.AddTorque (Vector3.left*40,ForceMode.Impulse);
					if(audio){
							audio.Play();
			    	}
					renderer.material=texture[1];
			}
			if(collision.transform.tag=="bottom")
			{
				Destroy(gameObject);
			}
		}
}
