/*
 * Makes a pedestrian die when the player touches it. OnTriggerEnter plays eat, splash and scream
 * sounds, shows +100, starts the blood effect and schedules DestroyMe a tenth of a second later.
 * DestroyMe adds 200 to the LevelScore preference for an object named Shooter and 100 otherwise,
 * removes the object and counts the kill in GameManager.TargetsFinished.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	//Attach this to an enemy so he can die.
	
	public ParticleSystem EnemyBlood1;
	public ParticleSystem EnemyBlood2;
	GUIText ScorePop;
	// Use this for initialization
	void Start () {
		// Blood comes from the scene's shared BloodParticle system, not from one belonging to this
		// enemy.
		EnemyBlood1 = GameObject.Find ("BloodParticle").GetComponent<ParticleSystem> ();
		ScorePop = GameObject.Find("ScorePop").GetComponent<GUIText>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Stands the enemy upright when its roll reads 20 or more, which includes tilts the other
		// way, since minus 10 degrees reads as 350.
		if(transform.eulerAngles.z >= 20)
		{
			transform.localRotation = Quaternion.Euler(0,0,0);
		}
	}
	
	void OnTriggerEnter(Collider ColObj)
	{
		if(ColObj.gameObject.tag == "Player")
		{
			if(gameObject.tag == "EnemyMale")
			{
				AudioSource.PlayClipAtPoint(Resources.Load("CROCODILE EAT HUMAN")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("PEOPLE SCREAM")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);

				ScorePop.text = "+100";

			}
			else if(gameObject.tag == "EnemyFeMale")
			{
				AudioSource.PlayClipAtPoint(Resources.Load("CROCODILE EAT HUMAN")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("PEOPLE SCREAM")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				ScorePop.text = "+100";

			}


			
			// The short delay lets the sounds and blood start before the object is removed.
			Invoke("DestroyMe",0.1f);
			
			EnemyBlood1.Play();
		}
	}
	
	void DestroyMe()
	{
		ScorePop.text = string.Empty;
		ScorePop.transform.position = new Vector2(0.5f,0.4f);

		// Replaces the +100 shown on contact with the amount actually added.
		if(name == "Shooter")
		{
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore")+ 200);
			ScorePop.text = "+200";
		}
		else
		{
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore")+ 100);
			ScorePop.text = "+100";
		}

		Destroy(gameObject);
		// GameManager.Update compares this count with LevelTarget to finish the level.
		GameManager.TargetsFinished ++;
	}
}
