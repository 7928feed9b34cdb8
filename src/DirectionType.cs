/*
 * Cardinal directions, each given an explicit integer value from 1 to 4.
 */
using UnityEngine;

public enum DirectionType {
	Nord = 1,
	Ouest = 2,
	Sud = 3,
	Est = 4
}
