/*
 * Tracks the running score and the floating score entries shown on screen. Points are divided by
 * ten when added, and the total never goes below zero. Black hole hits are pooled: each hit adds
 * to a pending sum and restarts a timer, and once the timer runs out, Update posts the whole sum
 * as one entry at the last hit position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Meteor
{
	public class ScoreDisplay
	{
		//Attributes
		List<ScoreEntry> scores;
		int finalScore;
		TimeSpan blackHoleTimer;
		Vector2 blackHoleScorePosition;
		int blackHoleScore;
		bool blackHoleHit;
	
		//Constructors
		public ScoreDisplay ()
		{
			scores = new List<ScoreEntry>();
			
			finalScore = 0;
			
			blackHoleTimer = TimeSpan.FromSeconds (Score_Display_Config.BLACK_HOLE_TIMER);
			blackHoleScore = 0;
		}
		
		//Methods
		public void Update (GameTime gameTime)
		{
			// This check runs before the countdown, so the pooled score is posted on the update
			// after the timer goes negative.
			if (blackHoleTimer < TimeSpan.Zero)
			{
				AddScore (blackHoleScore, blackHoleScorePosition);
				blackHoleTimer = TimeSpan.FromSeconds (Score_Display_Config.BLACK_HOLE_TIMER);
				blackHoleScore = 0;
				
				blackHoleHit = false;
			}
			
			if (blackHoleHit)
			{
				blackHoleTimer -= gameTime.ElapsedGameTime;
			}
			
			// Walks backwards so that RemoveAt does not skip the next entry.
			for (int i = scores.Count - 1; i >= 0; i--)
			{
				scores[i].Update (gameTime);
				
				if (scores[i].NeedsToBeRemoved())
				{
					scores.RemoveAt(i);
				}
			}
		}
		
		public void Draw (GameTime gameTime, SpriteBatch spriteBatch)
		{
			for (int i = scores.Count - 1; i >= 0; i--)
			{
				scores[i].Draw (gameTime, spriteBatch);
			}
		}
		
		//Wrappers
		public void AddScore (int score)
		{
			// Integer division truncates toward zero, so 25 adds 2 and -15 subtracts 1.
			finalScore = MathHelper.Max (finalScore + score/10, 0);
		}
		public void AddScore (int score, Vector2 position)
		{
			scores.Add (new ScoreEntry (score/10, position));
			finalScore = MathHelper.Max (finalScore + score/10, 0);
		}
		public void AddBlackHole (int score, Vector2 position)
		{
			blackHoleTimer = TimeSpan.FromSeconds (Score_Display_Config.BLACK_HOLE_TIMER);
			blackHoleScore += score;
			blackHoleScorePosition = position;
			
			blackHoleHit = true;
		}
		
		public int GetFinalScore ()
		{
			return finalScore;
		}
	}
}
