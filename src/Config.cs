using System;
using Microsoft.Xna.Framework;

namespace Meteor
{
    /** Contains universal constant values for enemy opponents such as 
      * asteroids, debris chunks, missiles, UFO's, etc
      */
    static class Enemy_Config
    {
        //Score Values
        public const Int32 POINTS_Asteroid = 2000;
        /// <summary>
        /// Derived from the asteroid value, so changing POINTS_Asteroid also changes this one (3000
        /// at present).
        /// </summary>
        public const Int32 POINTS_WeirdAsteroid = POINTS_Asteroid + 1000;
        public const Int32 POINTS_Debris = 2000;
        public const Int32 POINTS_MiniDebris = 700;
        public const Int32 POINTS_Satellite = 4000;
        public const Int32 POINTS_UFO = 2500;

        /// <summary>
        /// Negative values are penalties, and ScoreEntry draws them in red for 0.8 s.
        /// </summary>
        public const Int32 POINTS_BlackHole = -250;
        public const Int32 POINTS_Mine = -10000;
        public const Int32 POINTS_Missile = -24000;
        public const Int32 POINTS_SmallMissile = -8000;

        public const Int32 POINTS_GOURMETGOOD = 3000;
        public const Int32 POINTS_GOURMETBAD = -5000;

        /// <summary>
        /// Scales multiply the texture size when drawn; SCALE_Satellite is also used to draw fading
        /// satellites.
        /// </summary>
        public const float SCALE_DEBRIS = 0.4f;
        public const float SCALE_MiniDebris = 0.8f;
        public const float SCALE_Satellite = 0.3f;
        public const float SCALE_UFO = 0.3f;

        public const Int32 BASE_SPEED_Asteroid = 2;
        public const Int32 BASE_SPEED_Debris = 2;
        public const Int32 BASE_SPEED_MiniDebris = 2;
        public const Int32 BASE_SPEED_WeirdAsteroid = 3;

        public const float MISSILE_ALERT_TIME = 0.5f;
    }
    /** Contains universal constant values for the player
      */
    static class Player_Config
    {
        public const Int32 BASE_MASS = 20000;
        public const Int32 BASE_GOURMET_MASS = 30000;
        public const Int32 MAX_SPEED = 9;
        public const float SLOW_DOWN_AMOUNT = 0.75f;
        public const float ACCELERATION = 0.5f;
        public const Int32 TIME_INVUL = 5000;
        public const Int32 FLASH_RATE = 100;
        /// <summary>
        /// BASE_MASS sits at 20% of MAX_MASS; the two must stay in step if either is retuned.
        /// </summary>
        public const Int32 MAX_MASS = 100000;
        public const Int32 MAX_SD_MASS = 10000;
    }
    /** Contains universal constant values in the game such as product of black holes
      * how the space zooms, etc
      */
    static class Game_Config
    {
        //Time values
        public const Int32 TIME_BEFORE_STUFF_SPAWNS = 1500; //How long it shoud take for an enemy to spawn, at least initially. After a certain point, enemies 
                                                            //will start spawning in quicker to add obstacles and make things more hectic

        //Background Speeds
        public const Int32 BG_SPEED_EASY_DEEP = 20;
        /// <summary>
        /// Within each mode DEEP &lt;= MIDDLE &lt;= CLOSE, so nearer layers scroll faster and give
        /// a parallax effect.
        /// </summary>
        public const Int32 BG_SPEED_EASY_MIDDLE = 40;
        public const Int32 BG_SPEED_EASY_CLOSE = 60;

        public const Int32 BG_SPEED_NORMAL_DEEP = 20;
        public const Int32 BG_SPEED_NORMAL_MIDDLE = 40;
        public const Int32 BG_SPEED_NORMAL_CLOSE = 80;

        public const Int32 BG_SPEED_MASSTER_DEEP = 40;
        public const Int32 BG_SPEED_MASSTER_MIDDLE = 80;
        public const Int32 BG_SPEED_MASSTER_CLOSE = 160;

        public const Int32 BG_SPEED_GOURMET_DEEP = 20;
        public const Int32 BG_SPEED_GOURMET_MIDDLE = 40;
        public const Int32 BG_SPEED_GOURMET_CLOSE = 80;

        /// <summary>
        /// A single value with no layers, unlike the other background speeds.
        /// </summary>
        public const Int32 BG_SPEED_CHECKPOINT = 10;


        public const Int32 BG_SPEED_ENDLESS_DEEP = 30;
        public const Int32 BG_SPEED_ENDLESS_MIDDLE = 50;
        public const Int32 BG_SPEED_ENDLESS_CLOSE = 90;
        /// <summary>
        /// Unlike the per-layer values, ENDLESS_ADD and SD_ADD have no layer suffix and hold one
        /// amount for every layer.
        /// </summary>
        public const Int32 BG_SPEED_ENDLESS_ADD = 3;

        public const Int32 BG_SPEED_SD_DEEP = 20;
        public const Int32 BG_SPEED_SD_MIDDLE = 20;
        public const Int32 BG_SPEED_SD_CLOSE = 20;
        public const Int32 BG_SPEED_SD_ADD = 2;


        //Background Decrements
        public const Int32 BG_ERODE_EASY_DEEP = 15;
        public const Int32 BG_ERODE_EASY_MIDDLE = 30;
        public const Int32 BG_ERODE_EASY_CLOSE = 45;

        public const Int32 BG_ERODE_NORMAL_DEEP = 20;
        public const Int32 BG_ERODE_NORMAL_MIDDLE = 40;
        public const Int32 BG_ERODE_NORMAL_CLOSE = 80;

        public const Int32 BG_ERODE_MASSTER_DEEP = 30;
        public const Int32 BG_ERODE_MASSTER_MIDDLE = 60;
        public const Int32 BG_ERODE_MASSTER_CLOSE = 90;

        /// <summary>
        /// Gourmet mode has only a DEEP erode value, set to 0, with no middle or close entries.
        /// </summary>
        public const Int32 BG_ERODE_GOURMET_DEEP = 0;

        public const Int32 BG_ERODE_ENDLESS_DEEP = 20;
        public const Int32 BG_ERODE_ENDLESS_MIDDLE = 40;
        public const Int32 BG_ERODE_ENDLESS_CLOSE = 60;
        public const Int32 BG_ERODE_ENDLESS_ADD = 2;

        public const Int32 BG_ERODE_SD_DEEP = 5;
        public const Int32 BG_ERODE_SD_MIDDLE = 5;
        public const Int32 BG_ERODE_SD_CLOSE = 5;

        /// <summary>
        /// A time value; like TIME_BEFORE_STUFF_SPAWNS, it looks to be in milliseconds.
        /// </summary>
        public const Int32 TIME_ENDLESS_CHECKPOINT = 5000; // How long a player has to survive to be rewarded
        public const Int32 ENDLESS_EXTRA_POINTS = 100;
        public const Int32 SD_EXTRA_POINTS = 100;

        public const Int32 ENDLESS_DECREMENT = 2000;
        public const Int32 SD_DECREMENT = 2000;

        public const Int32 GOURMET_SPACE_INTERVAL = 800;
        public const Int32 GOURMET_SPACE_VARIATION = 400;

        public const Int32 GOURMET_MIN_TOPPINGS = 12; //This is the point at which toppings start falling off the pizza
        /// <summary>
        /// GOURMET_GOOD_REQ is above GOURMET_BAD_REQ, leaving a band between the two thresholds.
        /// </summary>
        public const Int32 GOURMET_GOOD_REQ = 83;
        public const Int32 GOURMET_BAD_REQ = 55;
    }
    /** Contains universal constant values for the score display
      */
    static class Score_Display_Config
    {
        /// <summary>
        /// In seconds, and also the basis for the quarter-lifetime growth window in ScoreEntry.
        /// </summary>
        public const float TIME_TO_FADE = 0.4f;
        /// <summary>
        /// Pixels per frame, applied only while the pop-up is growing.
        /// </summary>
        public const Int32 MOVE_SPEED = 2;
        public const float BLACK_HOLE_TIMER = 0.1f;
    }
}
