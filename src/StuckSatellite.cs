using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Meteor
{
    /** This class holds information about satellites which are in the process 
      * of fading out.
      */
    public class StuckSatellite : StuckCollectibles
    {
        /// <summary>
        /// Counted in TimeLeft units, which the base class decreases; at 200 the satellite starts
        /// fully opaque.
        /// </summary>
        const int MAX_TIME = 200; //how long they stay around 

        /** This function creates a stuck satellite and marks
          * its position
          * @param newRevolution The part of our circumference that the satellite hits
          */
        public StuckSatellite(float newRevolution)
            : base(newRevolution, 0f)
        {
            TimeLeft = MAX_TIME;
        }

        /** Draw Collectibles (satellites)
        * @param gameTime The current game time
        * @param spriteBatch The SpriteBatch used to display this satellite
        * @param position The position of the Planet
        * @param distance The distance from the center that the satellite will be drawn
        */
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float distance)
        {
            // Placed on a circle of radius distance around the planet, at angle revolution
            // measured in radians.
            spriteBatch.Draw(Textures.Satellite,
                             new Vector2(position.X + (float)Math.Cos(revolution) * distance,
                                         position.Y + (float)Math.Sin(revolution) * distance),
                             null,
                             Color.White * (TimeLeft / (float)MAX_TIME),
                             rotation + revolution,
                             new Vector2(Textures.Satellite.Width / 2, Textures.Satellite.Height / 2),
                             Enemy_Config.SCALE_Satellite,
                             SpriteEffects.None,
                             0f);
        }
    }
}
