/*
 * Holds a tip's harmful flag and a three-second lifetime that Update counts down by each frame's
 * elapsed game time; TimeRemaining can fall below zero, and nothing here removes the tip.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Meteor
{
    public class CollectibleTip
    {
        public bool Harmful
        {
            get;
            set;
        }

        public TimeSpan TimeRemaining
        {
            get;
            set;
        }

        public CollectibleTip(bool harmful)
        {
            Harmful = harmful;
            TimeRemaining = new TimeSpan(0, 0, 3);
        }

        public void Update(GameTime gameTime)
        {
            TimeRemaining -= gameTime.ElapsedGameTime;
        }
    }
}
