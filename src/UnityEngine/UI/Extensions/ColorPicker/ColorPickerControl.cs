using UnityEngine.Events;

namespace UnityEngine.UI.Extensions.ColorPicker
{
    public class ColorPickerControl : MonoBehaviour
    {
        /// <summary>
        /// Called with the picked colour.
        /// </summary>
        public UnityEvent<Color> onValueChanged = new UnityEvent<Color>();
    }
}
