/*
 * Runs a round of the shooting game. A press or touch on the right half of the screen fires only
 * once the cooldown has fully elapsed, spawning a bullet, a muzzle flash and an ejected shell. A
 * time slider drains steadily, addTime refills it, and addScore raises the score and the best.
 * When the slider empties, Gameover runs once: it saves the best score, slides in the game-over
 * panel, then shows an ad before the menu. Once isgameover is set, fire does nothing.
 */
using UnityEngine;
using System.Collections;

public class GameMgr : MonoBehaviour {

	public GameObject bullet;
	public GameObject bulletstart;
	public GameObject bulletend;
	public GameObject shell;
	public GameObject shelllaunch;
	public GameObject flash;
	public AudioClip shotSound;
	public UILabel scorelabel;
	public UILabel bestlabel;
	public GameObject timeprogress;
	public UIPanel menupanel;
	public UIPanel gameoverpanel;
	public int combo;
	public int tempcombo;
	private float coolTime=0.5f;
	private float fireTime;
	private int score;
	private int best;
	private float timePadding;
	private float processstep=0.001f;
	public bool isgameover;
	private GoogleMobileADScript GoogleADMob;

	// Use this for initialization
	void Start () {
		Application.targetFrameRate=60;
		best = PlayerPrefs.GetInt("Best", 0);
		bestlabel.text="Best: "+best.ToString();
		GoogleADMob=GameObject.Find("GoogleADMob").GetComponent<GoogleMobileADScript>();
		// The banner stays hidden during play; PrepareAD shows it after game over.
		GoogleADMob.GetBanner().Hide();
	}
	
	// Update is called once per frame
	void Update () {
		OnChangeProcessBar();
		// fireTime is clamped to exactly coolTime, so the equality test in fire works: 0.49 +
		// 0.0167 gives 0.5067, which is cut back to 0.5.
		if(fireTime<coolTime){
			fireTime+=Time.deltaTime;
		}
		if(fireTime>coolTime){
			fireTime=coolTime;
		}
		MouseInput();
		foreach (Touch touch in Input.touches) {
			TouchInput(touch);
		}
	}

	void fire(){
		if(fireTime==coolTime&&!isgameover){
			AudioSource.PlayClipAtPoint(shotSound, this.gameObject.transform.position);
			GameObject b=(GameObject)Instantiate(bullet,bulletstart.transform.position,Quaternion.identity);
			b.GetComponent<BulletObject>().setStartEnd(bulletend.transform.position);
			flash.particleSystem.Play();
			GameObject s=(GameObject)Instantiate(shell,shelllaunch.transform.position,Quaternion.identity);
			// The shell is removed after 2 seconds, so ejected shells do not pile up.
			Destroy(s,2);
			s.rigidbody.AddForce(new Vector3(-130,130,-150));
			s.rigidbody.AddTorque (Vector3.left*40,ForceMode.Impulse);
			fireTime=0;
		}
	}

	void MouseInput(){
		if(Input.GetMouseButtonDown(0)){
			if(Input.mousePosition.x>Screen.width*0.5f){
				fire();
			}
		}
	}

	void TouchInput(Touch t){
			if(t.position.x>Screen.width*0.5f){
				if(t.phase == TouchPhase.Began){
					fire();
				}
			}
	}
	public void addScore(){
		score++;
		scorelabel.text="Score: "+score.ToString();
	// Best follows the score live but reaches PlayerPrefs only in Gameover.
	if(score>best)
	{
	best=score;
	bestlabel.text="Best: "+best.ToString();}
	}

	void OnChangeProcessBar(){
		timePadding+=Time.deltaTime;
		// There is at most one tick per frame, and the reset drops any overshoot, so the bar
		// drains 0.001 per 0.05 s, about 0.02 per second. A full bar lasts a little over 50
		// seconds.
		if(timePadding>=0.05f)
		{
			timePadding=0;
		    // Once the bar is empty, this branch keeps calling Gameover every tick, but its
		    // isgameover guard makes every call after the first do nothing.
		    if(timeprogress.GetComponent<UISlider>().value>0){
					timeprogress.GetComponent<UISlider>().value-=processstep;
			}
			else{
				timeprogress.GetComponent<UISlider>().value=0;
				Gameover();
			}
		}
	}
	public void addTime(){
		// Each call adds half the bar: 0.7 becomes 1.2, which is capped to 1.
		timeprogress.GetComponent<UISlider>().value+=0.5f;
		if(timeprogress.GetComponent<UISlider>().value>1){
			timeprogress.GetComponent<UISlider>().value=1;
		}
	}

	void Gameover(){
		if(!isgameover){
			isgameover=true;
			//record the best score
			PlayerPrefs.SetInt("Best",best);
			gameoverpanel.GetComponent<TweenPosition>().PlayForward();
			Showmenu();
		}
	
	}
	IEnumerator PrepareAD()
	{
		yield return new WaitForSeconds(1.5f);	
		// The integer Random.Range gives 0 to 14, so 4 of 15 outcomes show the interstitial (about
		// 27%) and the rest show the banner.
		if(Random.Range(0,15)<=3)
			GoogleADMob.ShowInterstitial();
		else
			GoogleADMob.GetBanner().Show();
		yield return new WaitForSeconds(0.5f);
		menupanel.GetComponent<TweenPosition>().PlayForward();
	}

	void Showmenu(){
		StartCoroutine(PrepareAD());
	}
}
