/// <summary>
/// Tells the two runners apart; Level's Runner picks button fields by it.
/// </summary>
public enum playtype {
	blue,
	red
}
