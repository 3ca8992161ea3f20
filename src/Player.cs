/*
 * Player-controlled meteor whose mass sets its size, hit circle and survival. Update first ages
 * invulnerability and spins the body and attached pieces. During the level intro it grows mass.
 * After the intro it applies the upward pull, rank-based mass limits, dash timing and the death
 * check, and while the player is alive it calls getInput, which turns held directions into speed,
 * starts dashes and moves the meteor inside the screen. Collisions change mass through AddPoints
 * and attach pieces through AddStuck. Draw renders the tail, body, invulnerability glow, attached
 * pieces and front flare from the state Update leaves.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace Meteor
{
    public class Player
    {
        /// <summary>
        /// Cap, per frame, on each speed axis outside a dash; dash speeds are multiples of it.
        /// </summary>
        private const float MAX_SPEED = 9.0f;
        /// <summary>
        /// Base upward pull per frame, which Update scales by the background speed.
        /// </summary>
        private const float SLOW_DOWN_AMOUNT = 0.75f; 
        /// <summary>
        /// Change in speed per frame from holding or releasing a direction.
        /// </summary>
        private const float ACCELERATION = 0.5f;
        /// <summary>
        /// Milliseconds of invulnerability. Update also uses it as the mass at or below which the
        /// player dies.
        /// </summary>
        private const int TIME_INVUL = 5000;
        /// <summary>
        /// Milliseconds per step of the eight-step glow cycle drawn while invulnerable.
        /// </summary>
        private const int FLASH_RATE = 100; 
        /// <summary>
        /// Mass the intro grows the player to.
        /// </summary>
        public const int BASE_MASS = 20000; 
        /// <summary>
        /// Number of frames the tail takes to grow in after the game starts.
        /// </summary>
        private const int GROW_TIME = 10;

        private Level level;
        private Game1 game;
        private bool isMainMenu;

        public Vector2 position;
        public Vector2 positionLastFrame;
        public Vector2 speed;

        public float rotation;
        /// <summary>
        /// Tail alpha, raised by 0.01 per drawn frame toward the current ceiling.
        /// </summary>
        private float trailTransparency;
        /// <summary>
        /// Remaining dash time; it is only counted down while isDashing is set.
        /// </summary>
        private TimeSpan dashTime = TimeSpan.Zero;
        public bool isDashing = false;
        
        private TimeSpan timeForInvulnerability = TimeSpan.FromMilliseconds(0);
        public bool IsInvulnerable
        {
            set { isInvulnerable = value; }
            get { return isInvulnerable; }
        } //if you hit a block, you cannot be hit again for 5 seconds
        private bool isInvulnerable;
        public TimeSpan TimeForInvulnerability
        {
            set { timeForInvulnerability = value; }
            get { return timeForInvulnerability; }
        }
        private Microsoft.Xna.Framework.Audio.Cue invincibilityCue;
        
        public int CurrentMass { get; set; }
        public int CurrentRemainder { get; set; }
        
        public bool isAlive = true;
        public bool isHit;

        /// <summary>
        /// Pieces attached by AddStuck. Each spins with the body and is removed when its TimeLeft
        /// runs out.
        /// </summary>
        List<StuckCollectibles> stuckMeteors;

        //flashing when you get hit
        Color asteroidColor;
        private bool tintRed;
        /// <summary>
        /// pause counts frames between swaps of the red and normal colour, and alternate picks
        /// which of the two shows.
        /// </summary>
        private int pause;
        private bool alternate;
        /// <summary>
        /// Length, in drawn frames, of the window in which a red flash runs.
        /// </summary>
        private int MAX_FLASHING = 50;
        private int flashCount;
        /// <summary>
        /// growCount and growthScale track the tail's grow-in: the frames done so far and the scale
        /// reached.
        /// </summary>
        private int growCount = 0;
        private float growthScale = 0.0f;
        
        public float meteorScale
        {
            // Mass as a fraction of MAX_MASS, from 0 at spawn to 1 at full mass. It scales the
            // sprites, the hit circle and the screen margins.
            get { return (float)CurrentMass / Player_Config.MAX_MASS; }
        }
        public Circle BoundingCircle
        {
            // Radius is 225 at full mass, so half of MAX_MASS gives 112.5. Attached pieces are
            // drawn on the same radius.
            get { return new Circle(position, 225 * meteorScale); }
        }
        
        private AnimationPlayer pizzaSprite;
        private AnimationPlayer sprite;
        private AnimationPlayer megaSprite;
        private AnimationPlayer FrontSprite;
        private AnimationPlayer TailSprite;

        private Animation PizzaAnimation;
        private Animation MeteorAnimation;
        private Animation MegaMeteorAnimation;
        private Animation FrontAnimation;
        private Animation TailAnimation;


        public Player(Level newLevel, Game1 newGame)
        {
            // Starts at the origin with zero mass, so the meteor is drawn at scale 0 until the
            // intro grows it.
            position = new Vector2(0,0);
            speed = new Vector2(0, 0);

            game = newGame;
            level = newLevel;

            CurrentMass = 0;
            stuckMeteors = new List<StuckCollectibles>();
            asteroidColor = new Color(255, 255, 255);

            LoadContent();
        }

        public void LoadContent()
        {
            PizzaAnimation = Textures.PizzaAnimation;
            MeteorAnimation = Textures.MeteorAnimation;
            MegaMeteorAnimation = Textures.MegaMeteorAnimation;
            FrontAnimation = Textures.FrontAnimation;
            TailAnimation = Textures.TailAnimation;
            pizzaSprite.PlayAnimation(PizzaAnimation);
            sprite.PlayAnimation(MeteorAnimation);
            megaSprite.PlayAnimation(MegaMeteorAnimation);
            FrontSprite.PlayAnimation(FrontAnimation);
            TailSprite.PlayAnimation(TailAnimation);
        }

        public void Update(GameTime gameTime)
        {
            // Runs first so that the invulnerability state used below and in Draw is current for
            // this frame.
            ApplyInvulnerability(gameTime);

            if (game.Rank == Game1.GameRank.Gourmet)
                pizzaSprite.Update(gameTime);
            else
                sprite.Update(gameTime);
            FrontSprite.Update(gameTime);
            TailSprite.Update(gameTime);
            // Body spin follows the background's target speed at 0.001 radians per unit per frame,
            // so a target speed of 100 turns it 0.1 per frame.
            rotation += 0.001f * level.Background.TargetSpeed;
            // Walks backward so that RemoveAt does not skip the item after a removed one. Each
            // piece gets the same spin as the body and is dropped once its TimeLeft reaches 0.
            for (int i = stuckMeteors.Count - 1; i >= 0; i--)
            {
                stuckMeteors[i].Update(gameTime, 0.001f * level.Background.TargetSpeed);
                if (stuckMeteors[i].TimeLeft <= 0)
                    stuckMeteors.RemoveAt(i);
            }
            if (level.introTimeRemaining.Ticks > 0)
            {
                // Growing 400 per frame takes 50 frames to go from 0 to BASE_MASS. Movement and
                // input are skipped until the intro ends.
                if (CurrentMass < BASE_MASS)
                    CurrentMass += 400;
            }
            else
            {
                if(!InputManager.IsMovingDown() && level.isGameStarted)
                {
                    // The upward pull grows with background speed: a target speed of 100 gives
                    // 0.75 × 250 / 250 = 0.75 per frame, and 350 gives 1.5.
                    speed.Y -= SLOW_DOWN_AMOUNT * ((level.Background.TargetSpeed + 150) / 250.0f);
                    // Unless up is held, the pull alone cannot push the meteor faster than 4.5
                    // upward.
                    if (!InputManager.IsMovingUp() && speed.Y < -4.5f)
                    {
                        speed.Y = -4.5f;
                    }
                }
                
                // Gourmet pins mass to a fixed value; the other ranks clamp it to their own
                // ceiling.
                if (game.Rank == Game1.GameRank.Gourmet)
                    CurrentMass = Player_Config.BASE_GOURMET_MASS;
                else if (game.Rank == Game1.GameRank.SuddenDeath)
                    CurrentMass = MathHelper.Clamp(CurrentMass, 0, Player_Config.MAX_SD_MASS);
                else
                    CurrentMass = MathHelper.Clamp(CurrentMass, 0, Player_Config.MAX_MASS);


                if (isDashing)
                    dashTime -= gameTime.ElapsedGameTime;
                // The dash ends on the first frame its timer goes below zero, and the timer is
                // zeroed so the next dash starts from a clean value.
                if (dashTime.TotalMilliseconds < 0)
                {
                    isDashing = false;
                    dashTime = TimeSpan.Zero;
                }

                // Mass at or below 5000 kills the player. Mass then drains 400 per frame toward 0
                // unless the player is invulnerable, and a negative value is reset to 0. isAlive
                // is not set back to true here.
                if (CurrentMass <= TIME_INVUL)
                {
                    isAlive = false;
                    if (CurrentMass > 0 && !isInvulnerable)
                        CurrentMass -= 400;
                    else if (CurrentMass < 0)
                        CurrentMass = 0;
                }

                if (isAlive)
                {
                    
                    // Movement itself happens only inside getInput, so a dead player stops moving
                    // as well as taking input.
                    getInput(gameTime);
                }

                // Starts the red flash that Draw runs. Draw clears tintRed when its window ends,
                // so an isHit that stays set re-arms it every frame.
                if (isHit)
                    tintRed = true;

            }
        }

        private void getInput(GameTime gameTime)
        {
            // Each axis follows the same rule. A held direction accelerates by 0.5 up to the cap,
            // and with neither direction on that axis held the speed eases back toward 0 by 0.5
            // per frame. Horizontal speeds built from input therefore land exactly on 0.
            if (InputManager.IsMovingLeft())
            {
                if (speed.X > -MAX_SPEED)
                    speed.X -= ACCELERATION;
                else
                    speed.X = -MAX_SPEED;
            }
            else
            {
                if (!InputManager.IsMovingRight() && speed.X < 0)
                    speed.X += ACCELERATION;
            }
            if (InputManager.IsMovingRight())
            {
                if (speed.X < MAX_SPEED)
                    speed.X += ACCELERATION;
                else
                    speed.X = MAX_SPEED;
            }
            else
            {
                if (!InputManager.IsMovingLeft() && speed.X > 0)
                    speed.X -= ACCELERATION;
            }
            if (InputManager.IsMovingUp())
            {
                if (speed.Y > -MAX_SPEED)
                    speed.Y -= ACCELERATION;
                else
                    speed.Y = -MAX_SPEED;
            }
            else
            {
                if (!InputManager.IsMovingDown() && speed.Y < 0)
                    speed.Y += ACCELERATION;
            }
            if (InputManager.IsMovingDown())
            {
                if (speed.Y < MAX_SPEED)
                    speed.Y += ACCELERATION;
                else
                    speed.Y = MAX_SPEED;
            }
            else
            {
                if (!InputManager.IsMovingUp() && speed.Y > 0)
                    speed.Y -= ACCELERATION;
            }

            // During a dash, held directions override speed: 27 per frame left, right or down, but
            // only 13.5 up. With nothing held the meteor drops at 18.
            if (isDashing)
            {
                //Speed On Dashing
                bool move = false;
                if (InputManager.IsMovingLeft())
                {
                    speed.X = -MAX_SPEED * 3;
                    move = true;
                }
                if (InputManager.IsMovingRight())
                {
                    speed.X = MAX_SPEED * 3;
                    move = true;
                }
                if (InputManager.IsMovingDown())
                {
                    speed.Y = MAX_SPEED * 3;
                    move = true;
                }
                if (InputManager.IsMovingUp())
                {
                    speed.Y = -MAX_SPEED * 1.5f;
                    move = true;
                }
                if (move == false)
                    speed.Y = 2 * MAX_SPEED;
            }
            
            // The dash starts after the dash-speed block above, so its first burst of speed
            // applies next frame.
            if (InputManager.PressedBoost() && !isDashing)
            {
                isDashing = true;
                // Lighter meteors dash longer: a mass 40000 below MAX_MASS adds 50, giving 170 ms.
                // With only up or no direction held the time drops to two thirds, about 113 ms.
                float dashTimeAmount = 120 + (Player_Config.MAX_MASS - CurrentMass) / 800;
                if (!InputManager.IsMovingLeft() && !InputManager.IsMovingRight() && !InputManager.IsMovingDown())
                    dashTimeAmount = dashTimeAmount * 2.0f / 3.0f;
                dashTime = new TimeSpan(0, 0, 0, 0, (int)dashTimeAmount);
                Audio.PlayCue("Boost");
            }

            //Speed cap without Boost
            if (!isDashing)
            {
                // Only the horizontal axis is capped here. Vertical speed beyond the cap is left
                // to the input rules above.
                if (speed.X > MAX_SPEED)
                    speed.X = MAX_SPEED;
                else if (speed.X < -MAX_SPEED)
                    speed.X = -MAX_SPEED;
            }

            positionLastFrame = position;

            // Speed is applied once per call as a fixed step, independent of elapsed game time.
            position += speed;
            
            //Border Detection
            if (position.X < (Textures.MeteorAnimation.FrameWidth * meteorScale/4))
            {
                // Keeps the centre a quarter of the scaled frame from each edge and stops motion
                // into that edge. At scale 0.5 with a 400-pixel frame, for example, the margin is
                // 50.
                position.X = (Textures.MeteorAnimation.FrameWidth * meteorScale / 4);
                speed.X = 0;
            }
            if (position.X > (game.GraphicsDevice.Viewport.Width - Textures.MeteorAnimation.FrameWidth * meteorScale / 4))
            {
                position.X = game.GraphicsDevice.Viewport.Width - (Textures.MeteorAnimation.FrameWidth * meteorScale / 4);
                speed.X = 0;
            }
            if (position.Y < (Textures.MeteorAnimation.FrameHeight * meteorScale / 4))
            {
                position.Y = (Textures.MeteorAnimation.FrameHeight * meteorScale / 4);
                speed.Y = 0;
            }
            if (position.Y > (game.GraphicsDevice.Viewport.Height - Textures.MeteorAnimation.FrameHeight * meteorScale / 4))
            {
                position.Y = game.GraphicsDevice.Viewport.Height - (Textures.MeteorAnimation.FrameHeight * meteorScale / 4);
                speed.Y = 0;
            }
            if (position.X < (Textures.MeteorAnimation.FrameWidth * meteorScale / 4))
            {
                position.X = (Textures.MeteorAnimation.FrameWidth * meteorScale / 4);
                speed.X = 0;
            }
            if (position.X > (game.GraphicsDevice.Viewport.Width - Textures.MeteorAnimation.FrameWidth * meteorScale / 4))
            {
                position.X = game.GraphicsDevice.Viewport.Width - (Textures.MeteorAnimation.FrameWidth * meteorScale / 4);
                speed.X = 0;
            }
            if (position.Y < (Textures.MeteorAnimation.FrameHeight * meteorScale / 4))
            {
                position.Y = (Textures.MeteorAnimation.FrameHeight * meteorScale / 4);
                speed.Y = 0;
            }
            if (position.Y > (game.GraphicsDevice.Viewport.Height - Textures.MeteorAnimation.FrameHeight * meteorScale / 4))
            {
                position.Y = game.GraphicsDevice.Viewport.Height - (Textures.MeteorAnimation.FrameHeight * meteorScale / 4);
                speed.Y = 0;
            }
        }

        public void AddPoints(float points)
        {
            // While invulnerable only gains (and zero) are applied; losses are ignored.
            if (!isInvulnerable || points >= 0) 
            {
                // The sum is clamped and then cast, which truncates fractions: 30000 plus -8000.5
                // becomes 21999.
                if (game.Rank == Game1.GameRank.Gourmet)
                    CurrentMass = Player_Config.BASE_GOURMET_MASS;
                else if (game.Rank == Game1.GameRank.SuddenDeath)
                    CurrentMass = (int)MathHelper.Clamp(CurrentMass + points, 0, Player_Config.MAX_SD_MASS);
                else
                    CurrentMass = (int)MathHelper.Clamp(CurrentMass + points, 0, Player_Config.MAX_MASS);
            }
        }

        public void ApplyInvulnerability(GameTime gameTime)
        {
            if (isInvulnerable)
            {
                // Counts up from wherever the timer stands and ends invulnerability once it passes
                // TIME_INVUL or is negative. This method never resets the timer, so whoever grants
                // invulnerability must set TimeForInvulnerability back to 0, or it ends on the
                // next call.
                if ((timeForInvulnerability.TotalMilliseconds >= 0 &&
                    (timeForInvulnerability.TotalMilliseconds <= TIME_INVUL)))
                {
                    timeForInvulnerability = timeForInvulnerability + gameTime.ElapsedGameTime;
                }
                else
                {
                    isInvulnerable = false;
                }
            }
        }

        public void AddStuck(Vector2 meteorPosition, AbstractCollidables.CollectibleType collectibleType, int number)
        {
            // The attach angle is the direction from the player's centre to the collectible. A hit
            // straight to the right gives 0, and one directly below (larger Y) gives π/2.
            Vector2 temp = meteorPosition - position;
            if (collectibleType == AbstractCollidables.CollectibleType.Asteroid)
            {
                stuckMeteors.Add(new StuckMeteor((float)Math.Atan2(temp.Y, temp.X)));
            }
            else if (collectibleType == AbstractCollidables.CollectibleType.Debris)
            {
                stuckMeteors.Add(new StuckDebris((float)Math.Atan2(temp.Y, temp.X), number));
            }
            else if (collectibleType == AbstractCollidables.CollectibleType.UFO)
            {
                stuckMeteors.Add(new StuckUFO((float)Math.Atan2(temp.Y, temp.X)));
            }
            else if (collectibleType == AbstractCollidables.CollectibleType.WeirdAsteroid)
            {
                stuckMeteors.Add(new StuckWeirdAsteroid((float)Math.Atan2(temp.Y, temp.X)));
            }
            else if (collectibleType == AbstractCollidables.CollectibleType.Satellite)
            {
                stuckMeteors.Add(new StuckSatellite((float)Math.Atan2(temp.Y, temp.X)));
            }
            else if (collectibleType == AbstractCollidables.CollectibleType.MiniDebris)
            {
                stuckMeteors.Add(new StuckMiniDebris((float)Math.Atan2(temp.Y, temp.X), number));
            }
            else if (collectibleType == AbstractCollidables.CollectibleType.ModeSelect)
            {
                // number is passed through to the attached piece for debris, mini debris and mode
                // choices.
                stuckMeteors.Add(new StuckModeChoice((float)Math.Atan2(temp.Y, temp.X), 0.0f, number));
            }
            else if ((int)collectibleType >= (int)AbstractCollidables.CollectibleType.Anchovy &&
                (int)collectibleType <= (int)AbstractCollidables.CollectibleType.Pepperoni)
            {
                // Relies on the toppings being declared consecutively from Anchovy to Pepperoni
                // in CollectibleType. Each topping gets a random value in [0, 0.8). Types not
                // listed here attach nothing.
                stuckMeteors.Add(new StuckPizzaTopping((float)Math.Atan2(temp.Y, temp.X), 0.0f, (int)collectibleType, (float)level.random.NextDouble() * 0.8f));
                // Past GOURMET_MIN_TOPPINGS, the oldest topping falls off.
                List<StuckCollectibles> toppings = stuckMeteors.FindAll(stuck => stuck is StuckPizzaTopping);
                // FindAll keeps list order, so toppings[0] is the earliest topping still attached.
                if (toppings.Count > Game_Config.GOURMET_MIN_TOPPINGS)
                    stuckMeteors.Remove(toppings[0]);
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Nothing is drawn once the player is dead. flashCount advances on every drawn frame,
            // tinted or not, so a red flash only lasts until the current 50-frame window ends.
            if (isAlive)
            {
                //Flashing Red
                if (flashCount == MAX_FLASHING)
                {
                    tintRed = false;
                    flashCount = 0;
                    alternate = false;
                }
                else
                {
                    if (tintRed == true)
                    {
                        if (alternate == true)
                        {
                            asteroidColor.G = 0;
                            asteroidColor.B = 0;
                        }
                        else
                        {
                            asteroidColor.G = 255;
                            asteroidColor.B = 255;
                        }
                    }
                    // The colour swaps every 6 frames, since pause climbs from 0 to 5 before it
                    // resets.
                    if (pause == 5)
                    {
                        pause = 0;
                        alternate = !alternate;
                    }
                    else
                        pause++;
                    flashCount++;
                }

                // The +18 keeps the tail pointing straight up at rest: speed (0, 0) gives
                // Atan2(18, 0) − π/2 = 0. Moving right at 9 tilts it by about −0.46 radians.
                float angle = (float)(Math.Atan2(speed.Y + 18, speed.X) - Math.PI / 2);

                // The full-strength trail shows in the last 40 seconds; in Endless and SuddenDeath
                // the remaining time must also be above −1 second. Otherwise, once the game has
                // started, a half-strength trail is shown.
                if ((level.timeRemaining.TotalSeconds < 40 && (level.timeRemaining.TotalSeconds > -1 ||
                     (game.Rank != Game1.GameRank.Endless && game.Rank != Game1.GameRank.SuddenDeath))))
                {
                    if (trailTransparency < 1.0f)
                        trailTransparency += 0.01f;
                    else
                        trailTransparency = 1.0f;
                    TailSprite.Draw(gameTime, spriteBatch, position + level.ShakeOffSet, meteorScale * 0.9f, SpriteEffects.None, asteroidColor * trailTransparency, angle, new Vector2(TailSprite.Animation.FrameWidth / 2, TailSprite.Animation.FrameHeight));
                }
                else if (level.isGameStarted)
                {
                    if (trailTransparency < 0.5f)
                        trailTransparency += 0.01f;
                    else
                        trailTransparency = 0.5f;
                    // For the first 10 frames the tail grows by a tenth of meteorScale per frame
                    // until it reaches meteorScale. During that time it is drawn unrotated and
                    // shifted up by 0.85 of a frame height at the current scale.
                    if (growCount < GROW_TIME)
                    {
                        growthScale += meteorScale / 10.0f;
                        TailSprite.Draw(gameTime, spriteBatch, position - new Vector2(0, Textures.MeteorAnimation.FrameHeight * 0.85f * growthScale) + level.ShakeOffSet, growthScale, SpriteEffects.None, asteroidColor * trailTransparency, 0);
                        growCount++;
                    }
                    else
                    {
                        TailSprite.Draw(gameTime, spriteBatch, position + level.ShakeOffSet, meteorScale * 0.9f, SpriteEffects.None, asteroidColor * trailTransparency, angle, new Vector2(TailSprite.Animation.FrameWidth / 2, TailSprite.Animation.FrameHeight));
                    }
                }

                //Draw Player Sprite
                if (game.Rank == Game1.GameRank.Gourmet)
                    pizzaSprite.Draw(gameTime, spriteBatch, position + level.ShakeOffSet, meteorScale, SpriteEffects.None, isInvulnerable?Color.White:asteroidColor, rotation);
                else
                    sprite.Draw(gameTime, spriteBatch, position + level.ShakeOffSet, meteorScale, SpriteEffects.None, isInvulnerable ? Color.White : asteroidColor, rotation);
                
                // Glow alpha follows a triangle over 800 ms. The phase (Milliseconds / 100) % 8
                // picks 0.2, 0.4, 0.6, 0.8, 1, 0.8, 0.6 or 0.4, so 450 ms gives phase 4 and full
                // white. Milliseconds is only the 0–999 part, so 800–999 repeat phases 0 and 1.
                if (isInvulnerable)
                {
                    if (level.timeRemaining.Milliseconds / FLASH_RATE % 8 == 0)
                        megaSprite.Draw(gameTime, spriteBatch, position + level.ShakeOffSet, meteorScale * 1.1f, SpriteEffects.None, Color.White * 0.2f, rotation);
                    else if (level.timeRemaining.Milliseconds / FLASH_RATE % 8 == 1 || level.timeRemaining.Milliseconds / FLASH_RATE % 8 == 7)
                        megaSprite.Draw(gameTime, spriteBatch, position + level.ShakeOffSet, meteorScale * 1.1f, SpriteEffects.None, Color.White * 0.4f, rotation);
                    else if (level.timeRemaining.Milliseconds / FLASH_RATE % 8 == 2 || level.timeRemaining.Milliseconds / FLASH_RATE % 8 == 6)
                        megaSprite.Draw(gameTime, spriteBatch, position + level.ShakeOffSet, meteorScale * 1.1f, SpriteEffects.None, Color.White * 0.6f, rotation);
                    else if (level.timeRemaining.Milliseconds / FLASH_RATE % 8 == 3 || level.timeRemaining.Milliseconds / FLASH_RATE % 8 == 5)
                        megaSprite.Draw(gameTime, spriteBatch, position + level.ShakeOffSet, meteorScale * 1.1f, SpriteEffects.None, Color.White * 0.8f, rotation);
                    else if (level.timeRemaining.Milliseconds / FLASH_RATE % 8 == 4)
                        megaSprite.Draw(gameTime, spriteBatch, position + level.ShakeOffSet, meteorScale * 1.1f, SpriteEffects.None, Color.White, rotation);
                }

                for (int i = stuckMeteors.Count - 1; i >= 0; i--)
                {
                    // Pieces are drawn around the unshaken position on the BoundingCircle radius.
                    stuckMeteors[i].Draw(gameTime, spriteBatch, position, 225 * meteorScale);
                }
                

                // The front flare shows only in timed ranks during the last 10 seconds, angled the
                // same way as the tail.
                if (level.Game.Rank != Game1.GameRank.Endless && level.Game.Rank != Game1.GameRank.SuddenDeath && level.timeRemaining.TotalSeconds < 10)
                {
                    FrontSprite.Draw(gameTime, spriteBatch, position + level.ShakeOffSet, meteorScale, SpriteEffects.None, asteroidColor, angle, new Vector2(FrontSprite.Animation.FrameWidth / 2, FrontSprite.Animation.FrameHeight * 0.7f));
                }
            }
        }
    }
}
