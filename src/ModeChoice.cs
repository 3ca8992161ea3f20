/*
 * A fixed, labelled menu target that the player collects to pick a menu action, difficulty or
 * mode. The constructor maps a numeric menu type to a title texture and a fixed spot relative to
 * the viewport, and sizes the collision bounds to that texture. Update fades the label in from
 * invisible. Draw renders it centred. For the play choice outside trial mode, Draw also shows the
 * currently queued rank between brackets beneath it. No points are awarded for collecting it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Meteor
{
    class ModeChoice : AbstractCollidables
    {
		/// <summary>
		/// Always zero here, so the choice stays where the constructor placed it.
		/// </summary>
		Vector2 velocity;
		Level heldLevel;
		/// <summary>
		/// Chosen by the menu type and used for drawing and for the collision rectangle.
		/// </summary>
		Texture2D titleTexture;
		/// <summary>
		/// Runs from 0 towards 1. It is multiplied into the draw colour for the fade-in.
		/// </summary>
		float transparency;

		//Sets fields, calls RandomPosition, then places the choice by its menu type
		public ModeChoice(Level level, int menuType) : base(level)
		{
			introduced = true;
			heldLevel = level;
			collectibleType = CollectibleType.ModeSelect;
			pointsAmount = 0;
			// This random placement is immediately replaced by every numbered case of the switch
			// below.
			Position = RandomPosition(level.random,
				level.Game.GraphicsDevice.Viewport.Width,
				level.Game.GraphicsDevice.Viewport.Height + radius);
			velocity = new Vector2(0, 0);
			// The menu type is kept in DebrisType, which Draw checks again to decide whether to
			// show the queued rank.
			DebrisType = menuType;

			// Cases 1 to 11 each offset from the viewport centre. For example, on a 1280x720
			// viewport, case 2 lands at (640 - 262, 360 - 40) = (378, 320), and case 5 lands at
			// (205, 470).
			switch(DebrisType)
			{
				case 1: titleTexture = Textures.collectiblePlay;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width/2, level.Game.GraphicsDevice.Viewport.Height/2 + 80); break;
				case 2: titleTexture = Textures.collectibleDifficulties;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width/2-262, level.Game.GraphicsDevice.Viewport.Height/2 - 40); break;
				case 3: titleTexture = Textures.collectibleModes;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width/2+234, level.Game.GraphicsDevice.Viewport.Height/2 - 40); break;
                case 4: titleTexture = Textures.collectibleMainMenu;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width / 2, level.Game.GraphicsDevice.Viewport.Height / 2 - 40); break;
				case 5: titleTexture = Textures.collectibleEasy;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width / 2 - 435, level.Game.GraphicsDevice.Viewport.Height / 2 + 110); break;
				case 6: titleTexture = Textures.collectibleNormal;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width / 2 - 295, level.Game.GraphicsDevice.Viewport.Height / 2 + 110); break;
				case 7: titleTexture = Textures.collectibleMasster;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width / 2 - 120, level.Game.GraphicsDevice.Viewport.Height / 2 + 110); break;
				case 8: titleTexture = Textures.collectibleInfinite;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width / 2 + 270, level.Game.GraphicsDevice.Viewport.Height / 2 + 110); break;
				case 9: titleTexture = Textures.collectibleSuddenDeath;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width / 2 + 430, level.Game.GraphicsDevice.Viewport.Height / 2 + 110); break;
				case 10: titleTexture = Textures.collectibleGourmet;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width / 2 + 100, level.Game.GraphicsDevice.Viewport.Height / 2 + 110); break;
				// Unlike the others, this vertical position is measured up from the bottom edge
				// rather than from the centre.
				case 11: titleTexture = Textures.collectibleMotherlode;
					Position = new Vector2(level.Game.GraphicsDevice.Viewport.Width / 2 + 500, level.Game.GraphicsDevice.Viewport.Height - 200); break;
				default:
					break;
			}

			// The bounds match the full texture size, so the hit area fits the label rather than a
			// radius.
			localBounds = new Rectangle(0, 0, titleTexture.Width, titleTexture.Height);
			transparency = 0.0f;
		}

		//Moves debris and fades it in
		public override void Update(GameTime gameTime)
		{
			Position += velocity;
			// At 0.02 per update, the label reaches full opacity after about 50 updates. The check
			// stops further growth once the value is no longer below 1.
			if (transparency < 1)
			{
				transparency += 0.02f;
			}
		}

		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			// Scaling white by the transparency fades the whole sprite. The centred origin plus
			// shake offset matches how the pepper is drawn.
			spriteBatch.Draw(titleTexture, Position, null, Color.White * transparency,
				0, new Vector2(titleTexture.Width / 2, titleTexture.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
            // Only the play choice (type 1) shows the rank, and only when the game is not in trial
            // mode.
            if (DebrisType == 1 && !Guide.IsTrialMode)
            {
				// Each shown rank draws its label 40 pixels below the play label. Brackets sit
				// half the label width plus 10 pixels to each side, so a 120-pixel label puts them
				// 70 pixels left and right of centre.
				switch (heldLevel.Game.QueuedRank)
				{
					case Game1.GameRank.Easy: 
						spriteBatch.Draw(Textures.collectibleEasy, Position + Vector2.UnitY * 40, null, Color.White * transparency,
							0, new Vector2(Textures.collectibleEasy.Width / 2, Textures.collectibleEasy.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.leftBracket, Position + new Vector2(-Textures.collectibleEasy.Width / 2 - 10, 40), null, Color.White * transparency,
							0, new Vector2(Textures.leftBracket.Width / 2, Textures.leftBracket.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.rightBracket, Position + new Vector2(Textures.collectibleEasy.Width / 2 + 10, 40), null, Color.White * transparency,
							0, new Vector2(Textures.rightBracket.Width / 2, Textures.rightBracket.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						break;
					case Game1.GameRank.Medium:
						spriteBatch.Draw(Textures.collectibleNormal, Position + Vector2.UnitY * 40, null, Color.White * transparency,
							0, new Vector2(Textures.collectibleNormal.Width / 2, Textures.collectibleNormal.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.leftBracket, Position + new Vector2(-Textures.collectibleNormal.Width / 2 - 10, 40), null, Color.White * transparency,
							0, new Vector2(Textures.leftBracket.Width / 2, Textures.leftBracket.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.rightBracket, Position + new Vector2(Textures.collectibleNormal.Width / 2 + 10, 40), null, Color.White * transparency,
							0, new Vector2(Textures.rightBracket.Width / 2, Textures.rightBracket.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						break;
					case Game1.GameRank.Masster: 
						spriteBatch.Draw(Textures.collectibleMasster, Position + Vector2.UnitY * 40, null, Color.White * transparency,
							0, new Vector2(Textures.collectibleMasster.Width / 2, Textures.collectibleMasster.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.leftBracket, Position + new Vector2(-Textures.collectibleMasster.Width / 2 - 10, 40), null, Color.White * transparency,
							0, new Vector2(Textures.leftBracket.Width / 2, Textures.leftBracket.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.rightBracket, Position + new Vector2(Textures.collectibleMasster.Width / 2 + 10, 40), null, Color.White * transparency,
							0, new Vector2(Textures.rightBracket.Width / 2, Textures.rightBracket.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						break;
					// The sudden death label sits lower, at 50 pixels. Its brackets sit only 5
					// pixels beyond the label edges and are stretched to twice their height.
					case Game1.GameRank.SuddenDeath: 
						spriteBatch.Draw(Textures.collectibleSuddenDeath, Position + Vector2.UnitY * 50, null, Color.White * transparency,
							0, new Vector2(Textures.collectibleSuddenDeath.Width / 2, Textures.collectibleSuddenDeath.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.leftBracket, Position + new Vector2(-Textures.collectibleSuddenDeath.Width / 2 - 5, 50), null, Color.White * transparency,
							0, new Vector2(Textures.leftBracket.Width / 2, Textures.leftBracket.Height / 2) + heldLevel.ShakeOffSet, new Vector2(1, 2), SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.rightBracket, Position + new Vector2(Textures.collectibleSuddenDeath.Width / 2 + 5, 50), null, Color.White * transparency,
							0, new Vector2(Textures.rightBracket.Width / 2, Textures.rightBracket.Height / 2) + heldLevel.ShakeOffSet, new Vector2(1, 2), SpriteEffects.None, 0);
						break;
					case Game1.GameRank.Gourmet: 
						spriteBatch.Draw(Textures.collectibleGourmet, Position + Vector2.UnitY * 40, null, Color.White * transparency,
							0, new Vector2(Textures.collectibleGourmet.Width / 2, Textures.collectibleGourmet.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.leftBracket, Position + new Vector2(-Textures.collectibleGourmet.Width / 2 - 10, 40), null, Color.White * transparency,
							0, new Vector2(Textures.leftBracket.Width / 2, Textures.leftBracket.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.rightBracket, Position + new Vector2(Textures.collectibleGourmet.Width / 2 + 10, 40), null, Color.White * transparency,
							0, new Vector2(Textures.rightBracket.Width / 2, Textures.rightBracket.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						break;
					case Game1.GameRank.Endless: 
						spriteBatch.Draw(Textures.collectibleInfinite, Position + Vector2.UnitY * 40, null, Color.White * transparency,
							0, new Vector2(Textures.collectibleInfinite.Width / 2, Textures.collectibleInfinite.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.leftBracket, Position + new Vector2(-Textures.collectibleInfinite.Width / 2 - 10, 40), null, Color.White * transparency,
							0, new Vector2(Textures.leftBracket.Width / 2, Textures.leftBracket.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						spriteBatch.Draw(Textures.rightBracket, Position + new Vector2(Textures.collectibleInfinite.Width / 2 + 10, 40), null, Color.White * transparency,
							0, new Vector2(Textures.rightBracket.Width / 2, Textures.rightBracket.Height / 2) + heldLevel.ShakeOffSet, 1, SpriteEffects.None, 0);
						break;
					// Any other queued rank draws nothing beyond the play label itself.
					default:
						break;
				}
            }
		}
    }
}
