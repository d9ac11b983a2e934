/// <summary>
/// Seven serializable states naming touch, movement and camera phases of control.
/// </summary>
[System.Serializable]
public enum ControlState {
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
}
