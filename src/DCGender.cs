/// <summary>
/// Explicit values 0, 1 and 2; zero is the unknown case.
/// </summary>
public enum DCGender
{
    DC_UNKNOWN = 0,
    DC_MALE = 1,
    DC_FEMALE = 2,
}
