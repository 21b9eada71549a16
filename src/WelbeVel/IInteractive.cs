namespace WelbeVel
{
    /// <summary>
    /// Something the player can be allowed or stopped from using.
    /// </summary>
    public interface IInteractive
    {
    }
}
