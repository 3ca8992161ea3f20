/*
 * Spinning black hole hazard that drifts up the screen. Update turns it a fixed step each frame,
 * lifts it at a pace tied to the background speed, and marks it introduced once its top edge rises
 * above the viewport bottom.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    class BlackHole : AbstractCollidables
    {
        private Level heldLevel;

        //animate the rotation of the black hole
        private float angle = 0.0f;
        
        public BlackHole(Level level)
            : base(level)        //creates BlackHole collectible
        {
            //have introduced be default false, and this class for intros
            introduced = true;
            collectibleType = AbstractCollidables.CollectibleType.BlackHole;
            // Collision radius is two fifths of the texture width, so a 100-pixel-wide texture
            // gives 40.
            radius = Textures.BlackHole.Width * 2 / 5;
            pointsAmount = Enemy_Config.POINTS_BlackHole;

            heldLevel = level;
            Position = RandomPosition(level.random,
                level.Game.GraphicsDevice.Viewport.Width,
                level.Game.GraphicsDevice.Viewport.Height + radius);
        }

        public BlackHole(Level level, Vector2 newPos)
            : base(level)
        {
            collectibleType = AbstractCollidables.CollectibleType.BlackHole;
            radius = Textures.BlackHole.Width * 2 / 5;
            pointsAmount = Enemy_Config.POINTS_BlackHole;

            heldLevel = level;
            Position = newPos;
        }

        public override void Update(GameTime gameTime)
        {
            angle += 0.1f;
            // Rises by one eighth of the background speed, but never less than 2 per frame: a
            // speed of 40 gives 5, and a speed of 8 gives 1, which is raised to 2.
            Position.Y -= MathHelper.Max(heldLevel.Background.Speed / 8.0f, 2.0f);
            if (!introduced)
            {
              if (Position.Y - radius < heldLevel.Game.GraphicsDevice.Viewport.Height)
              {
                introduced = true;
              }
            }
          
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The shake offset is added to the origin rather than the position, so it moves the
            // sprite against the offset and turns with the angle.
            spriteBatch.Draw(Textures.BlackHole, Position, null, Color.White, angle,
               new Vector2(Textures.BlackHole.Width / 2, Textures.BlackHole.Height / 2)
               + heldLevel.ShakeOffSet, 1.0f, SpriteEffects.None, 0f);
        }
    }
}
