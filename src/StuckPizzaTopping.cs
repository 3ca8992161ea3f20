/*
 * Draws one pizza topping stuck to a body, orbiting its center at the revolution angle and fading
 * out as its time left runs down from 1200. The constructor picks the texture from the debris
 * type, and the caller passes the center and distance to Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
	public class StuckPizzaTopping : StuckCollectibles
	{
		//Constants
		const int MAX_TIME = 1200;
		
		//Attributes
		int debrisType;
		float distanceRatio;
		
		Texture2D toppingTexture;
		
		//Constructors
		public StuckPizzaTopping (float newRevolution, float newRotation, int debrisType,
		                          float distanceRatio)
			: base (newRevolution, newRotation)
		{
			TimeLeft = MAX_TIME;
			
			this.debrisType = debrisType;
			this.distanceRatio = distanceRatio;
			
			// Only the four topping types assign a texture.
			switch ((Meteor.DebrisType)debrisType)
			{
				case DebrisType.Anchovy:
				{
					toppingTexture = Textures.Anchovy;
				} break;
				
				case DebrisType.BellPepper:
				{
					toppingTexture = Textures.BellPepper;
				} break;
				
				case DebrisType.Mushroom:
				{
					toppingTexture = Textures.Mushroom;
				} break;
				
				case DebrisType.Pepperoni:
				{
					toppingTexture = Textures.Pepperoni;
				} break;
			}
		}
		
		//Inherited
		public override void Draw (GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float distance)
		{
			// The topping sits at distance * distanceRatio along the revolution angle, so distance
			// 100 with ratio 0.5 at revolution 0 puts it 50 pixels right of center. Opacity is
			// TimeLeft / 1200, and revolution is added to rotation so the topping turns with its
			// orbit.
			spriteBatch.Draw (toppingTexture,
			                  new Vector2 (position.X + (float)System.Math.Cos(revolution) * distance * distanceRatio,
			                               position.Y + (float)System.Math.Sin(revolution) * distance * distanceRatio),
			                  null,
			                  Color.White * (TimeLeft/(float)MAX_TIME),
			                  rotation + revolution,
			                  new Vector2 (toppingTexture.Width/2, toppingTexture.Height/2),
			                  0.5f,
			                  SpriteEffects.None,
			                  0);
		}
	}
}
