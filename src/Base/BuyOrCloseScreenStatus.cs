namespace Base
{
    public enum BuyOrCloseScreenStatus
    {
        Buy,
        Close,
        None,
    }
}
