namespace Base
{
    /// <summary>
    /// A reward the player can be granted once: its title shows in the reward screen and in the
    /// message shown when it is granted.
    /// </summary>
    public class BaseRewardItem
    {
        public BaseRewardItem(string title)
        {
            Title = title;
        }

        public string Title { get; private set; }

        public bool Granted { get; set; }
    }
}
