/// <summary>
/// Has no named members: any value is a cast integer, default zero.
/// </summary>
public enum TileBehavior
{

}
