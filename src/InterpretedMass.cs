/// <summary>
/// Ordered light, medium, heavy; Metal.attract acts only when the class it is given is at least the
/// metal's.
/// </summary>
public enum InterpretedMass {
	light,
	medium,
	heavy
}
