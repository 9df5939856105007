/*
 * Points the gun at the pointer on the left half of the screen; GameMgr fires from the right half.
 * The mouse is tracked every frame, even with no button pressed. Each touch is handled in turn, so
 * the last touch on the left wins.
 */
using UnityEngine;

public class GunObject : MonoBehaviour {
		public GameObject point;
		private Quaternion q;
		private Vector3 mousevec;
		private Vector3 worldvec;
		
		void Start () {

		}
		
		// Update is called once per frame
		void Update () {
				MouseInput();
				foreach (Touch touch in Input.touches) {
						TouchInput(touch);
				}
		}

		public void rotateGun(){
					// Swings the gun 80 degrees about the z axis through point.
					transform.RotateAround(point.transform.position,new Vector3(0,0,1),80);
		}

		void MouseInput(){
			if(Input.mousePosition.x<Screen.width*0.5f){
						// Screen pixels become viewport fractions, e.g. x 240 on a 960-wide screen
						// gives 0.25. The z of 1 places the target one unit in front of the
						// camera.
						mousevec=new Vector3(Input.mousePosition.x/Screen.width,Input.mousePosition.y/Screen.height,1);
						worldvec=Camera.main.ViewportToWorldPoint(mousevec);
						// The target is set to the gun's own depth so that LookAt turns the gun
						// only within its plane.
						worldvec.z=transform.position.z;
						q.SetLookRotation(point.transform.position,worldvec);
						transform.LookAt(worldvec);
			}
		}

		void TouchInput(Touch t){
				if(t.position.x<Screen.width*0.5f){
						mousevec=new Vector3(t.position.x/Screen.width,t.position.y/Screen.height,1);
						worldvec=Camera.main.ViewportToWorldPoint(mousevec);
						worldvec.z=transform.position.z;
						q.SetLookRotation(point.transform.position,worldvec);
						transform.LookAt(worldvec);
				}
		}
		
}
