/// <summary>
/// Serializable enum naming one of three axes: X, Y or Z.
/// </summary>
[System.Serializable]
public enum ConstraintAxis {
	X,
	Y,
	Z
}
