public enum ZoneKind
{

}
