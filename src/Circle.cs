using Microsoft.Xna.Framework;

namespace Meteor
{
	/// <summary>
	/// Circle used for overlap tests against other circles and rectangles.
	/// </summary>
	public class Circle
	{
		//Attributes
		private Vector2 centerPosition;
		public float Radius;
		
		public Vector2 Center
		{
			get
			{
				return centerPosition;
			}
		}
		
		//Constructor
		public Circle (Vector2 center, float radius)
		{
			this.centerPosition = center;
			this.Radius = radius;
		}
		
		public bool Intersects (Circle circle)
		{
			float circleDistance = Vector2.Distance (centerPosition, circle.centerPosition);
			// Circles that only touch do not count as intersecting.
			return circleDistance < this.Radius + circle.Radius;
		}
		
		public bool Intersects (Rectangle rectangle)
		{
			// Clamping the center into the rectangle gives its closest point to the circle; the
			// distance is zero when the center is inside.
			Vector2 closestPoint = new Vector2 (MathHelper.Clamp (centerPosition.X, rectangle.Left, rectangle.Right),
			                                    MathHelper.Clamp (centerPosition.Y, rectangle.Top, rectangle.Bottom));
			
			Vector2 vectorToClosestPoint = centerPosition - closestPoint;
			float distanceSquared = vectorToClosestPoint.LengthSquared ();
			
			return distanceSquared < Radius * Radius;
		}
	}
}
