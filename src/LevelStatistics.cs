/*
 * Component with an empty body, so adding it to an object adds no behaviour.
 */
using UnityEngine;

public class LevelStatistics : MonoBehaviour 
{
	
}
