/// <summary>
/// An object that returns an overlay string and acts on a Player.
/// </summary>
public interface IInteratable
{
    string UIOverlay();
    void Interacts(Player player);
}
