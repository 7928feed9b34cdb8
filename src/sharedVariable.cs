/// <summary>
/// Holds one static level number, starting at 1, readable from any class.
/// </summary>
public class sharedVariable {
    public static int level = 1;
}
