namespace Meteor
{
    /// <summary>
    /// The pizza toppings a StuckPizzaTopping draws, numbered as in CollectibleType.
    /// </summary>
    public enum DebrisType
    {
        Anchovy = AbstractCollidables.CollectibleType.Anchovy,
        BellPepper = AbstractCollidables.CollectibleType.BellPepper,
        Mushroom = AbstractCollidables.CollectibleType.Mushroom,
        Pepperoni = AbstractCollidables.CollectibleType.Pepperoni
    }
}
