/*
 * Turns the keyboard and at most one claimed game pad into the game's yes-or-no actions.
 * Initialize creates the keyboard reader and records every pad's state. Each Update then makes the
 * live keys and pads the baseline that the just-pressed checks compare against, so those checks
 * must run before Update in a frame. Until FindControllingButtonPress claims a pad,
 * ControllerInput is null, every pad check reports nothing, and only the keyboard plays. Movement
 * reads held input on every call, while Start, Back, Mute and Boost fire only on a fresh press.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Meteor
{
    /// <summary>
    /// Joins the keyboard and the one pad that claimed control into the game's actions: arrows or
    /// the left stick and d-pad move, Space or A boosts, Enter or Start is Start, Escape or Back is
    /// Back, and M or Y mutes.
    /// </summary>
    static class InputManager
    {
        /// <summary>
        /// Each slot's position matches its PlayerIndex value, which PadJustPressed relies on when
        /// it indexes lastPadStates by ControllingPlayer.
        /// </summary>
        static readonly PlayerIndex[] pads = { PlayerIndex.One, PlayerIndex.Two, PlayerIndex.Three, PlayerIndex.Four };
        /// <summary>
        /// Only these buttons count for PressedAnything, so moving a thumbstick never counts as a
        /// press.
        /// </summary>
        static readonly Buttons[] padButtons = { Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Start, Buttons.Back,
            Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.LeftTrigger, Buttons.RightTrigger,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight };

        /// <summary>
        /// Each pad's state at the last Update, so a press is new when it was up then.
        /// </summary>
        static GamePadState[] lastPadStates = new GamePadState[4];

        public static KeyboardInputController Input { get; private set; }

        /// <summary>
        /// The pad that claimed control, or null while the keyboard alone plays.
        /// </summary>
        public static UserInputController ControllerInput { get; set; }

        public static PlayerIndex ControllingPlayer { get; private set; }

        public static void Initialize()
        {
            // Input stays null until this runs, so Initialize must come before Update and before
            // any query.
            Input = new KeyboardInputController();
            ControllerInput = null;
            ControllingPlayer = PlayerIndex.One;
            for (int i = 0; i < pads.Length; i++)
            {
                // Recording the states now keeps a button that is already held at start from
                // reading as a new press.
                lastPadStates[i] = GamePad.GetState(pads[i]);
            }
        }

        public static void Update(GameTime gameTime)
        {
            Input.Update();
            for (int i = 0; i < pads.Length; i++)
            {
                // The baseline is renewed for every pad, claimed or not, so
                // FindControllingButtonPress can also see fresh presses on unclaimed pads.
                lastPadStates[i] = GamePad.GetState(pads[i]);
            }
            if (ControllerInput != null)
            {
                ControllerInput.Update(gameTime);
            }
        }

        /// <summary>
        /// The first of the four pads whose Start or A is newly pressed takes control.
        /// </summary>
        public static void FindControllingButtonPress()
        {
            for (int i = 0; i < pads.Length; i++)
            {
                // The state is read straight from the pad, since unclaimed pads have no controller
                // object. For example, if pads Two and Three both press Start, Two is reached
                // first and takes control.
                GamePadState state = GamePad.GetState(pads[i]);
                if ((state.IsButtonDown(Buttons.Start) && lastPadStates[i].IsButtonUp(Buttons.Start)) ||
                    (state.IsButtonDown(Buttons.A) && lastPadStates[i].IsButtonUp(Buttons.A)))
                {
                    ControllingPlayer = pads[i];
                    // A later fresh press on any pad, when this is called again, takes control
                    // over and replaces this controller.
                    ControllerInput = UserInputController.GetUserInputController(pads[i]);
                    return;
                }
            }
        }

        static bool PadJustPressed(Buttons button)
        {
            if (ControllerInput == null)
                return false;
            // This compares the claimed pad's live state with the baseline stored at its index.
            // For example, Start down now but up at the last Update gives true, then false after
            // the next Update.
            return ControllerInput.getCurrentGamePadState().IsButtonDown(button) &&
                lastPadStates[(int)ControllingPlayer].IsButtonUp(button);
        }

        static bool PadDown(Buttons button)
        {
            return ControllerInput != null && ControllerInput.getCurrentGamePadState().IsButtonDown(button);
        }

        static Vector2 LeftStick()
        {
            // With no pad the stick reads zero, so the stick tests below fail and only the arrow
            // keys move the player.
            return ControllerInput == null ? Vector2.Zero : ControllerInput.getCurrentGamePadState().ThumbSticks.Left;
        }

        public static bool PressedAnything()
        {
            if (Input.AnyKeyJustPressed())
                return true;
            foreach (Buttons button in padButtons)
            {
                if (PadJustPressed(button))
                    return true;
            }
            return false;
        }

        public static bool PressedStart()
        {
            return Input.KeyJustPressed(Keys.Enter) || PadJustPressed(Buttons.Start);
        }

        public static bool PressedBack()
        {
            return Input.KeyJustPressed(Keys.Escape) || PadJustPressed(Buttons.Back);
        }

        public static bool PressedMute()
        {
            return Input.KeyJustPressed(Keys.M) || PadJustPressed(Buttons.Y);
        }

        public static bool PressedBoost()
        {
            return Input.KeyJustPressed(Keys.Space) || PadJustPressed(Buttons.A);
        }

        public static bool IsMovingUp()
        {
            // This tests held input, not a new press, so it stays true on every frame while the
            // input is held. Any positive stick Y counts, however small.
            return Keyboard.GetState().IsKeyDown(Keys.Up) || PadDown(Buttons.DPadUp) || LeftStick().Y > 0f;
        }

        public static bool IsMovingDown()
        {
            return Keyboard.GetState().IsKeyDown(Keys.Down) || PadDown(Buttons.DPadDown) || LeftStick().Y < 0f;
        }

        public static bool IsMovingLeft()
        {
            return Keyboard.GetState().IsKeyDown(Keys.Left) || PadDown(Buttons.DPadLeft) || LeftStick().X < 0f;
        }

        public static bool IsMovingRight()
        {
            return Keyboard.GetState().IsKeyDown(Keys.Right) || PadDown(Buttons.DPadRight) || LeftStick().X > 0f;
        }

        public static void VibrateControllerOverride(float intensity, float timeInSeconds)
        {
            // Without a claimed pad, the rumble request is dropped.
            if (ControllerInput != null)
            {
                ControllerInput.VibrateControllerOverride(intensity, timeInSeconds);
            }
        }
    }
}
