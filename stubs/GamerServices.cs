// Stand-in for Microsoft.Xna.Framework.GamerServices (XNA's sign-in and Guide), which MonoGame 3.8
// lacks: nobody is ever signed in, the Guide is never shown, and the game always runs as a trial
// (unpaid) copy.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamer : Gamer
    {
        public bool IsGuest { get; private set; }
    }

    public class SignedInGamerCollection
    {
        /// <summary>
        /// No sign-in service exists here, so no player has a signed-in gamer.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public static class Guide
    {
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// No store exists here, so the copy is never bought. Only a test may set this.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;
    }
}
