using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Meteor
{
    /** A rising score within the game.
      */
    public class ScoreEntry
    {
        int scoreToDisplay;
        Vector2 position; //position of the score
        TimeSpan timeToFadeOut; //how long the score display should last
        float scale; //size of the drawn score

        /** Initializes the score display
          */
        public ScoreEntry(int scoreToDisplay, Vector2 position)
        {
            // The sign chosen here selects the lifetime, the growth window in Update and the
            // colour in Draw, so it must not change after construction.
            this.scoreToDisplay = scoreToDisplay;
            this.position = position;
            // Negative scores last 0.8 s, twice the 0.4 s of TIME_TO_FADE, so a penalty stays on
            // screen longer.
            if (scoreToDisplay < 0)
                timeToFadeOut = TimeSpan.FromSeconds(0.8f); //different timer for negative scores
            else
                timeToFadeOut = TimeSpan.FromSeconds(Score_Display_Config.TIME_TO_FADE);
            scale = .2f;
        }

        /** Updates the score display
          * @param gameTime The current game time
          */
        public void Update(GameTime gameTime)
        {
            timeToFadeOut -= gameTime.ElapsedGameTime;
            // Growth and rising happen only in the first quarter of the lifetime: for a positive
            // score, while more than 0.3 s of 0.4 s remain.
            if (((scoreToDisplay < 0) && (timeToFadeOut > TimeSpan.FromSeconds(0.8f * 0.75))) || ((scoreToDisplay >= 0) && timeToFadeOut > TimeSpan.FromSeconds(Score_Display_Config.TIME_TO_FADE * 0.75)))
            {
                // Growth is per frame, not per elapsed time, so the final size depends on frame
                // rate; at 60 fps about 18 frames give a scale near 1.1.
                scale += .05f;
                position.Y -= Score_Display_Config.MOVE_SPEED;
            }
        }

        /** Draws the score display
          * @param gameTime The current game time
          * @param spriteBatch The SpriteBatch used to display the score display
          */
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Zero counts as positive and is drawn in green.
            if (scoreToDisplay >= 0)
            {
                string scoreDisplay = scoreToDisplay.ToString();
                // Each digit moves the start left by half its scaled width, so the number is
                // centred on position.X.
                int displayPosition = (int)position.X;
                for (int count = 0; count < scoreDisplay.Length; count++)
                    displayPosition -= (int)(Textures.numbers[(Convert.ToInt32(scoreDisplay.Substring(count, 1)))].Width * scale / 2);
                for (int count = 0; count < scoreDisplay.Length; count++)
                {
                    spriteBatch.Draw(Textures.numbers[Convert.ToInt32(scoreDisplay.Substring(count, 1))], new Vector2(displayPosition, position.Y), null, new Color(0, 255, 0), 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                    displayPosition += (int)(Textures.numbers[Convert.ToInt32(scoreDisplay.Substring(count, 1))].Width * scale);
                }
            }
            else //red, negative score display
            {
                // The minus sign is never drawn; colour alone marks a loss. Negating int.MinValue
                // would overflow, so scores must stay above it.
                string scoreDisplay = (-scoreToDisplay).ToString();
                int displayPosition = (int)position.X;
                for (int count = 0; count < scoreDisplay.Length; count++)
                {
                    displayPosition -= (int)(Textures.numbers[(Convert.ToInt32(scoreDisplay.Substring(count, 1)))].Width * scale / 2);
                }
                for (int count = 0; count < scoreDisplay.Length; count++)
                {
                    spriteBatch.Draw(Textures.numbers[Convert.ToInt32(scoreDisplay.Substring(count, 1))], new Vector2(displayPosition, position.Y), null, Color.Red, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                    displayPosition += (int)(Textures.numbers[Convert.ToInt32(scoreDisplay.Substring(count, 1))].Width * scale);
                }
            }
        }

        /** Determines if this score entry needs to be removed.
          * @return True if the entry needs to be removed, false if not
          */
        public bool NeedsToBeRemoved()
        {
            // The entry is done once the timer reaches or passes zero; a frame can push it below
            // zero.
            return timeToFadeOut <= TimeSpan.Zero;
        }
    }
}
