/*
 * Destroys itself after 299 seconds if untouched; when the player enters its trigger it plays a
 * sound, then rises and spins for one second before being destroyed.
 */
using UnityEngine;

public class oil : MonoBehaviour {

	bool dest;
	float  timerDest;
	public AudioSource soundCoin;
	float timerDestOil = 299;
	void  Start (){
		
		timerDestOil = 299;
	}
	
	void  Update (){
		
		if (timerDestOil > 0){
			timerDestOil -=Time.deltaTime;
			
			
			if (timerDestOil <= 0){
				Destroy(gameObject);
			}
			
		}
		
		
		
		if (dest){

soundCoin.Play();
			dest = false;
			
		
		}
		
		if (timerDest > 0){
			transform.position = new Vector3(transform.position.x,transform.position.y + Time.deltaTime*10,transform.position.z);
			transform.Rotate(0,5,0);
			timerDest-=Time.deltaTime;
			
			if(timerDest <= 0){
				Destroy(gameObject);
			}
		}
		
	}
	
	void  OnTriggerEnter ( Collider col  ){
		if (col.tag == "Player"){
		// This guard ignores repeat hits while the one-second pickup animation is already running.
		if (timerDest <= 0){
			dest = true;
			timerDest = 1;
			
		}
		
		}
		
		
	}
}
