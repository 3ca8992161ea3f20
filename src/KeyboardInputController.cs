using Microsoft.Xna.Framework.Input;

namespace Meteor
{
    /// <summary>
    /// The keyboard's counterpart of UserInputController: the Just* methods compare live keys
    /// against the state captured at the last Update.
    /// </summary>
    public class KeyboardInputController
    {
        KeyboardState prevKeyboardState;

        public KeyboardInputController()
        {
            prevKeyboardState = Keyboard.GetState();
        }

        public void Update()
        {
            prevKeyboardState = Keyboard.GetState();
        }

        public bool KeyJustPressed(Keys key)
        {
            return prevKeyboardState.IsKeyUp(key) && Keyboard.GetState().IsKeyDown(key);
        }

        public bool AnyKeyJustPressed()
        {
            foreach (Keys key in Keyboard.GetState().GetPressedKeys())
            {
                if (prevKeyboardState.IsKeyUp(key))
                    return true;
            }
            return false;
        }
    }
}
