/// <summary>
/// Values start at 1: tables indexed by car (ghostMaterials, HANDLING_DIFFICULTY) use value - 1.
/// </summary>
public enum CarBrand {
	Pickup = 1,
	Beetle,
	Ratcar,
	Cadillac,
	Bun,
	Interceptor
}
