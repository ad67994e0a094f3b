/*
 * Places a background star when it starts. It moves the star nearer in depth when an
 * OverText-tagged object exists, re-rolls its position out of fixed areas for the current scene,
 * and on the main menu also rolls a random scale. Update does nothing.
 */
using UnityEngine;

public class StarMainGame : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Only sets z to 68; a re-roll below sets z to 80 and replaces it.
		if(GameObject.FindWithTag("OverText") != null){
			transform.position = new Vector3(transform.position.x, transform.position.y, 68);
		}
		
		if(Application.loadedLevelName.Equals("MainGame")){
			if(System.Math.Abs(transform.position.x) < 90){
				if(transform.position.y > 90 && transform.position.y < 270){
					// Random.Range with int bounds excludes the upper bound, so x falls in
					// -330..329 and y in -500..499; the new spot is not tested again and can land
					// back in the area.
					transform.position = new Vector3(Random.Range(-330,330), Random.Range(-500,500),80);
				}
			}
		}
		else if(Application.loadedLevelName.Equals("MainMenu")){
			// Six rectangles on the menu, any one of which triggers a single re-roll.
			if(System.Math.Abs(transform.position.x) < 200 && transform.position.y > 300 && transform.position.y < 430
			|| System.Math.Abs(transform.position.x) < 90f && transform.position.y > 90 && transform.position.y < 270
			|| transform.position.x > -300 && transform.position.x < -30f && transform.position.y > -170 && transform.position.y < -40
			|| transform.position.x > 30f && transform.position.x < 300 && transform.position.y > -170 && transform.position.y < -40
			|| transform.position.x > -270 && transform.position.x < -50 && transform.position.y > -420 && transform.position.y < -220
			|| transform.position.x > 30f && transform.position.x < 280 && transform.position.y > -440 && transform.position.y < -200){
				transform.position = new Vector3(Random.Range(-330,330), Random.Range(-500,500),80);
			}
			
			StarScale();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	
	void StarScale(){
	if(!transform.name.Equals("StarBackGround3(Clone)")){
	// Draws 0 to 100 inclusive, 101 outcomes: 0-10 (11 cases) gives 1.6, 11-70 (60 cases) gives
	// 0.6, and 71-100 keeps the existing scale.
	int scaleRnd = Random.Range(0,101);
	
		// All three score bands apply the same split. A missing key reads as 0 and falls in the
		// lowest band, while scores above 3600000 match none and keep their scale.
		if(PlayerPrefs.GetInt("MyTotalScore") > 500000 && PlayerPrefs.GetInt("MyTotalScore") <= 3600000){
			if(scaleRnd <= 10){
				transform.localScale = new Vector3(1.6f, 1.6f, 1);
			} else if(scaleRnd <= 70){
				transform.localScale = new Vector3(0.6f, 0.6f, 1);
			}
		}
		else if(PlayerPrefs.GetInt("MyTotalScore") <= 50000){
			if(scaleRnd <= 10){
				transform.localScale = new Vector3(1.6f, 1.6f, 1);
			} else if(scaleRnd <= 70){
				transform.localScale = new Vector3(0.6f, 0.6f, 1);
			}
		}
		else if(PlayerPrefs.GetInt("MyTotalScore") <= 500000){
			if(scaleRnd <= 10){
				transform.localScale = new Vector3(1.6f, 1.6f, 1);
			} else if(scaleRnd <= 70){
				transform.localScale = new Vector3(0.6f, 0.6f, 1);
			}
		}
	}
	}
}
