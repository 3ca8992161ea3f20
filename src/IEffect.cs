using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    /// <summary>
    /// This is an interface to abstract various forms of particle based (or image based) effects
    /// for example Stars, Dust, explosions, missile alerts etc ...
    /// </summary>
    public interface IEffect
    {
        /// <summary>
        /// Update and Draw are called with the same frame's GameTime.
        /// </summary>
        void Update(GameTime gameTime);
        void Draw(GameTime gameTime, SpriteBatch spriteBatch);

        /// <summary>
        /// When true, the owner can drop the effect.
        /// </summary>
        bool Finished { get; }
    }
}
