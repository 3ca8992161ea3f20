/*
 * Keeps one high score per game rank in a static array, and loads or saves it through XNA storage
 * using asynchronous callbacks. SelectStorage must complete and set storageDevice before
 * OrderGameLoad or OrderGameSave do anything, and Initialize must run before any score access.
 * Both order methods open the same container, and their callbacks read or write the scores as
 * consecutive 32-bit integers in HighScores.hs. Storage exceptions are caught and ignored.
 */
using System;
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Meteor
{
	public class SaveData
	{
		//Attributes
		public static StorageDevice storageDevice;
		static bool loaded = false;

		public static int[] highScores;

		public static void SelectStorage(PlayerIndex index)
		{
			try
			{
				StorageDevice.BeginShowSelector(index,
				                                new AsyncCallback(FinalizeStorageDevice),
				                                null);
			}
			catch (Exception)
			{}
		}

		public static void FinalizeStorageDevice(IAsyncResult result)
		{
			storageDevice = StorageDevice.EndShowSelector(result);
		}

		public static void Initialize ()
		{
			// One slot per rank, indexed by (int)rank.
			highScores = new int[7];
		}

		public static bool IsNewScoreWorthy (int score, Game1.GameRank rank)
		{
			// True when the new score beats the stored record.
			return score > highScores[(int)rank];
		}

		public static void AddNewHighScore (int score, Game1.GameRank rank)
		{
			// Overwrites the slot without comparing; IsNewScoreWorthy returns false for a tie.
			highScores[(int)rank] = score;
		}

		public static int GetHighScores (Game1.GameRank rank)
		{
			return highScores[(int)rank];
		}

		public static void OrderGameLoad()
		{
			if (!loaded && !Guide.IsVisible && storageDevice != null)
			{
				// Set before the container opens, so a load is attempted only once even if it
				// fails.
				loaded = true;
				try
				{
					storageDevice.BeginOpenContainer("MassteroidData",
					                                 new AsyncCallback(LoadHighScores),
					                                 null);
				}
				catch (Exception)
				{}
			}
		}

		public static void LoadHighScores(IAsyncResult result)
		{
			if (!Guide.IsTrialMode)
			{
				try
				{
					StorageContainer container = storageDevice.EndOpenContainer(result);
					if (container.FileExists("HighScores.hs"))
					{
						using (BinaryReader reader = new BinaryReader (container.OpenFile("HighScores.hs",  FileMode.Open)))
						{
							// Reads as many integers as the array holds, so a shorter file throws
							// partway through and leaves the earlier slots already replaced.
							for (int i = 0; i < highScores.GetLength(0); i++)
							{
								highScores[i] = reader.ReadInt32();
							}
						}
					}
					container.Dispose();
				}
				catch (Exception)
				{}
			}
		}

		public static void OrderGameSave()
		{
			if (!Guide.IsVisible && storageDevice != null)
			{
				try
				{
					storageDevice.BeginOpenContainer("MassteroidData",
					                                 new AsyncCallback(SaveHighScores),
					                                 null);
				}
				catch (Exception)
				{

				}
			}
		}

		public static void SaveHighScores(IAsyncResult result)
		{
			if (!Guide.IsTrialMode)
			{
				try
				{
					StorageContainer container = storageDevice.EndOpenContainer(result);

					// Create replaces any existing file, so each save writes the full array.
					using (BinaryWriter writer = new BinaryWriter(container.OpenFile("HighScores.hs", FileMode.Create)))
					{
						for (int i = 0; i < highScores.GetLength(0); i++)
						{
							writer.Write(highScores[i]);
						}
					}
					container.Dispose();
				}
				catch (Exception)
				{}
			}
		}
	}
}
