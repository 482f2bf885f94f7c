/// <summary>
/// Why the player was hurt; Health4Player.Interact prints it when health reaches zero.
/// </summary>
public enum CauseOfDeath {
	Fence
}
