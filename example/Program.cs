// The start: lays out the scene as its file would, then runs a frame for each input line.
using System;
using System.Linq;
using UnityEngine;

class Program {
	/// <summary>
	/// Creates a named object at (x, y, 0); the GameObject constructor already adds it to the scene
	/// list.
	/// </summary>
	static GameObject At (string name, float x=0, float y=0) {
		GameObject g=new(name);
		g.transform.position=new(x,y,0);
		return g;
	}

	/// <summary>
	/// Makes an object at the origin and returns the new component of type T, not the object.
	/// </summary>
	static T Add<T> (string name) where T : Component, new() => At(name).AddComponent<T>();

	static void Main (string[] args) {
		GameObject bullet=Add<BulletObject>("bullet").gameObject, shell=Add<Rigidbody>("shell").gameObject;
		bullet.tag="bullet";
		ParticleSystem sparks=Add<ParticleSystem>("sparks");
		sparks.gameObject.AddComponent<featherScript>();
		// Prefabs stay out of the scene.
		GameObject.scene.Clear();
		// The first argument picks the platform; with no argument or an unknown name, TryParse
		// fails and leaves the default, LinuxPlayer.
		Enum.TryParse(args.FirstOrDefault(),out Application.platform);
		Camera.main=Add<Camera>("camera");
		Add<GoogleMobileADScript>("GoogleADMob");
		GameMgr mgr=Add<GameMgr>("GameMgr");
		mgr.bullet=bullet;
		mgr.shell=shell;
		mgr.scorelabel=Add<UILabel>("scorelabel");
		mgr.scorelabel.text="Score: 0";
		mgr.bestlabel=Add<UILabel>("bestlabel");
		UISlider bar=Add<UISlider>("timeprogress");
		bar.value=1;
		mgr.timeprogress=bar.gameObject;
		mgr.menupanel=Add<TweenPosition>("menupanel").gameObject.AddComponent<UIPanel>();
		mgr.gameoverpanel=Add<TweenPosition>("gameoverpanel").gameObject.AddComponent<UIPanel>();
		mgr.shotSound=new AudioClip{name="shot"};
		mgr.flash=Add<ParticleSystem>("flash").gameObject;
		mgr.bulletstart=At("bulletstart",-5,-3);
		mgr.bulletend=At("bulletend",5,-3);
		mgr.shelllaunch=At("shelllaunch",-5,-3);
		GunObject gun=At("gun",-6,-3).AddComponent<GunObject>();
		gun.transform.forward=new(1,0,0);
		gun.point=At("point",-7,-3);
		// Builds can1 and can2 as tagged tins that share the sparks effect; only can1 gets an
		// AudioSource.
		for(int i=1;i<=2;i++){
			GameObject can=At("can"+i);
			can.tag="tin";
			TinObject tin=can.AddComponent<TinObject>();
			tin.texture=[new(){name="intact"},new(){name="dented"}];
			tin.sparkPS=sparks;
			can.AddComponent<Renderer>();
			can.AddComponent<Rigidbody>();
			if(i==1) can.AddComponent<AudioSource>();
		}
		At("bottom").tag="bottom";
		HomeButtonEvents home=Add<HomeButtonEvents>("home");
		MoreGames more=Add<MoreGames>("more");

		string line="";
		// The first pass has an empty line and dt 0, so Start runs before any input. Later passes
		// advance one frame at targetFrameRate, and the end of input (null) stops the loop.
		for(float dt=0;line!=null;line=Console.ReadLine(),dt=1f/Application.targetFrameRate){
			// Padding keeps w[1] and w[2] present: "wait 2" splits to wait, 2, 0, 0, and
			// unparsable words give 0.
			string[] w=(line+" 0 0").Split(' ');
			float.TryParse(w[1],out float x);
			float.TryParse(w[2],out float y);
			// flying is the newest object tagged bullet still in the scene, so "hit can2" strikes
			// can2 with the latest bullet.
			GameObject flying=GameObject.scene.LastOrDefault(g=>g.tag=="bullet"), can=GameObject.Find(w[1]);
			switch(w[0]){
			case "touch":
			case "drag":
				Input.touches=[new(){position=new(){x=x,y=y},phase=w[0]=="drag"?TouchPhase.Moved:TouchPhase.Began}];
				goto case "click";
			case "click":
				Input.mousePosition=new(x,y,0);
				Input.mouseDown=w[0]!="drag";
				break;
			case "wait":
				// Runs x seconds, counting the frame below: "wait 2" at 60 fps makes 119 frames
				// here plus one.
				for(int i=1;i<x*Application.targetFrameRate;i++) Engine.Frame(dt);
				break;
			case "hit":
				if(flying&&can) Engine.Collide(flying,can);
				break;
			case "fall":
				if(can) Engine.Collide(can,GameObject.Find("bottom"));
				break;
			case "rotate": gun.rotateGun(); break;
			case "home": home.backtohome(); break;
			case "more": more.getMoreGames(); break;
			}
			Engine.Frame(dt);
			Console.WriteLine($"{mgr.scorelabel.text} | {mgr.bestlabel.text} | time {bar.value:0.###} | aim {gun.transform.forward} | "
				+string.Join(" ",GameObject.scene.Select(g=>g.name)));
		}
	}
}
