public enum TileBehavior
{

}
