/*
 * Each frame, tracks distance since the last 10-unit checkpoint: at x 10.4 with the checkpoint at
 * 0, num becomes 10.4 and the checkpoint moves to 10.4. Frames with negative x are skipped.
 */
using UnityEngine;


public class TravelAchievement : MonoBehaviour {
	
	float position, currentPosition, tmpPosition, tmpPositionRest;
	public float num;
	
	
	void Update() {
		currentPosition = PlayerInfo.position.x;
		
		
		if (currentPosition >= 0) {
			num = currentPosition - tmpPosition;
			
			if (tmpPosition + 10 - tmpPositionRest <= currentPosition) {
				tmpPosition = currentPosition;
				tmpPositionRest = 0;
			}
		}
	}
}
