/// <summary>
/// Marks each on-screen button as either a hit button or a jump button.
/// </summary>
public enum buttontype {
	hit,
	jump
}
