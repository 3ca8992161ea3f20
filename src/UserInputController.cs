/*
 * Tracks one player's gamepad, reporting buttons and left-stick directions that changed, running a
 * repeating 0.35-second input timer and timing rumble. Update must run once per frame: it counts
 * vibration down and stops it when time runs out. It also stores the pad state that the
 * just-pressed and just-released checks compare with a fresh read.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Meteor{
    //adapted from the xna platformer sample
    public class UserInputController
    {
        GamePadState prevGamePadState;
        PlayerIndex controllingPlayer;

        static UserInputController singleton;

        TimeSpan inputTimer;
        double inputTimerInterval = .35;
        bool timerUp;

        TimeSpan vibrationTimeSpan;
        bool isVibrating;

        float currentIntensity;

        public static UserInputController GetUserInputController(PlayerIndex currentPlayer)
        {
            // Each call builds a fresh controller for currentPlayer and replaces the stored one,
            // so the snapshot, timer and vibration fields all start over.
            singleton = new UserInputController(currentPlayer);
            return singleton;
        }

        private UserInputController()
        {
            prevGamePadState = GamePad.GetState(controllingPlayer);
            inputTimer = TimeSpan.Zero;
        }

        private UserInputController(PlayerIndex currentPlayer)
        {
            controllingPlayer = currentPlayer;
            prevGamePadState = GamePad.GetState(currentPlayer);
            inputTimer = TimeSpan.Zero;
        }

        public void Update(GameTime gameTime)
        {

            vibrationTimeSpan -= gameTime.ElapsedGameTime;

            // Stops only after the remaining time has dropped below zero while a vibration is
            // active, so StopVibrateController runs once per vibration.
            if (vibrationTimeSpan < TimeSpan.Zero && isVibrating)
            {
                StopVibrateController();
            }

            // This snapshot is what the Just* and Button* checks compare with the live state read
            // at the moment they are called.
            prevGamePadState = GamePad.GetState(controllingPlayer);

            // The timer grows while it is at or under 0.35 s; the first Update after it passes
            // that mark sets timerUp for that one update and resets the timer. At 60 updates a
            // second, timerUp comes up roughly once every 22 or 23 updates.
            if (inputTimer <= TimeSpan.FromSeconds(inputTimerInterval))
            {
                inputTimer += gameTime.ElapsedGameTime;
                timerUp = false;
            }
            else
            {
                timerUp = true;
                inputTimer = TimeSpan.Zero;
            }

        }

        public delegate void UserInputEvent();

        public bool ButtonJustPressed(Buttons button)
        {
            if (prevGamePadState.IsButtonUp(button))
            {
                if (GamePad.GetState(controllingPlayer).IsButtonDown(button))
                    return true;
            }

            return false;
        }

        public bool ButtonJustReleased(Buttons button)
        {
            if (prevGamePadState.IsButtonDown(button))
            {
                if (GamePad.GetState(controllingPlayer).IsButtonUp(button))
                    return true;
            }

            return false;
        }

        public bool JustPressedUp()
        {
            GamePadState currentState = GamePad.GetState(controllingPlayer);

            // Fires only when the stick is tilted up now and rested at exactly 0 in the snapshot;
            // a stick already tilted, even slightly, gives false. The other three direction checks
            // follow the same rule.
            if (currentState.ThumbSticks.Left.Y > 0f)
            {
                if (prevGamePadState.ThumbSticks.Left.Y == 0f)
                    return true;
            }

            return false;
        }

        public bool JustPressedDown()
        {
            GamePadState currentState = GamePad.GetState(controllingPlayer);

            if (currentState.ThumbSticks.Left.Y < 0f)
            {
                if (prevGamePadState.ThumbSticks.Left.Y == 0f)
                    return true;
            }

            return false;
        }

        public bool JustPressedLeft()
        {
            GamePadState currentState = GamePad.GetState(controllingPlayer);

            if (currentState.ThumbSticks.Left.X < 0f)
            {
                if (prevGamePadState.ThumbSticks.Left.X == 0f)
                    return true;
            }

            return false;
        }

        public bool JustPressedRight()
        {
            GamePadState currentState = GamePad.GetState(controllingPlayer);

            if (currentState.ThumbSticks.Left.X > 0f)
            {
                if (prevGamePadState.ThumbSticks.Left.X == 0f)
                    return true;
            }

            return false;
        }

        public GamePadState getCurrentGamePadState()
        {
            return GamePad.GetState(controllingPlayer);
        }

        public void VibrateController(float intensity, float timeInSeconds)
        {

            // A new request applies if it is zero, stronger than the current one, or nothing is
            // vibrating. At 0.5, a 0.3 request is ignored, while 0.8 replaces it and restarts the
            // timer.
            if (intensity == 0 || intensity > currentIntensity || !isVibrating)
            {
                vibrationTimeSpan = TimeSpan.FromSeconds(timeInSeconds);
                currentIntensity = intensity;

                GamePad.SetVibration(
                    controllingPlayer, intensity, intensity);
                isVibrating = true;
            }

        }

        /// <summary>
        /// Applies every time, replacing any vibration in progress whatever its strength.
        /// </summary>
        public void VibrateControllerOverride(float intensity, float timeInSeconds)
        {
            vibrationTimeSpan = TimeSpan.FromSeconds(timeInSeconds);
            currentIntensity = intensity;

            GamePad.SetVibration(
                controllingPlayer, intensity, intensity);
            isVibrating = true;
        }


        public void StopVibrateController()
        {
            GamePad.SetVibration(
                controllingPlayer, 0, 0);
            isVibrating = false;
        }

    }
}
