// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox LIVE marketplace, sign-in and the
// gamer services component), which XNA 3.1 had and MonoGame does not. Nothing is bought or signed
// in here: the game always stays a trial, unless a test's own call switches it.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        /// <summary>Unpaid: true, unless a test sets it.</summary>
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>The pad the marketplace was last offered to, for tests to see the offer.</summary>
        internal static PlayerIndex? MarketplaceOfferedTo;

        public static void ShowMarketplace(PlayerIndex player)
        {
            // No marketplace can be reached: the offer is noted and nothing is bought.
            MarketplaceOfferedTo = player;
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            // No sign-in service: nobody signs in.
        }
    }

    public class GamerPrivilegeException : Exception
    {
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }
}
