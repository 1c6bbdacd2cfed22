/*
 * Moves its object up at speedMovePoint/10 units per second for timeMovePoint seconds, then down
 * for the same time, and repeats.
 */
using UnityEngine;

public class movePointTrack : MonoBehaviour {
	public float speedMovePoint;
	public float timeMovePoint;
	/// <summary>
	/// Holds the starting duration so each leg can restart from it after the countdown is used up.
	/// </summary>
	float timeMovePointCopy;
	bool reverse;
	void  Start (){
		reverse = false;
		timeMovePointCopy = timeMovePoint;

	}
	
	void  Update (){
		if (!reverse){
			transform.position = new Vector3(transform.position.x,transform.position.y+ Time.deltaTime*(speedMovePoint/10),transform.position.z);
			timeMovePoint -= Time.deltaTime;
			if (timeMovePoint <= 0){
				reverse = true;
				timeMovePoint = timeMovePointCopy;

				}
			
		}
		
		if (reverse){
			transform.position = new Vector3(transform.position.x,transform.position.y - Time.deltaTime*(speedMovePoint/10),transform.position.z);
			timeMovePoint -= Time.deltaTime;
			if (timeMovePoint <= 0){
				reverse = false;
				timeMovePoint = timeMovePointCopy;
				
			}
		
	}
}
}
