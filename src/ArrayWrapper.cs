/// <summary>
/// Declares no fields, methods or constructors of its own.
/// </summary>
public class ArrayWrapper {
}
