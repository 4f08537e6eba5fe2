/// <summary>
/// String IDs for three furniture definitions; MINI_TRAMP differs from GiftDefIds.MINI_TRAMP.
/// </summary>
public class FurnitureDefIds
{
    public const string DANCE_FLOOR_HEARTS = "5218";
    public const string EGG_PF = "5169";
    public const string MINI_TRAMP = "5199";
}
