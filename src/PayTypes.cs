/// <summary>
/// Names pay type indexes 0 and 1 as constants, with instance fields holding the same starting
/// values.
/// </summary>
public class PayTypes {
    public int _Pay_type_ad;
    public int _Pay_type_max = 1;
    public const int Pay_type_ad = 0;
    public const int Pay_type_max = 1;
}
