// Stand-in for the Input System's InputValue (not Unity): the value an action's message carries.
namespace UnityEngine.InputSystem
{
    public class InputValue
    {
        readonly object value;

        public InputValue(object value)
        {
            this.value = value;
        }

        public T Get<T>() => value is T t ? t : default;

        public bool isPressed => value is bool b ? b : value is float f && f >= 0.5f;
    }
}
