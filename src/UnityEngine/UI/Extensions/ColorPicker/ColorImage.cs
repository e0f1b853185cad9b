/*
 * Keeps this object's Image tinted to the picker's current colour. Awake caches the Image and
 * subscribes to the picker's change event, and OnDestroy unsubscribes.
 */
namespace UnityEngine.UI.Extensions.ColorPicker
{
    [RequireComponent(typeof(Image))]
    public class ColorImage : MonoBehaviour
    {
        public ColorPickerControl picker;

        private Image image;

        private void Awake()
        {
            image = GetComponent<Image>();
            // picker is read directly here, so it must be assigned before Awake runs.
            picker.onValueChanged.AddListener(ColorChanged);
        }

        private void OnDestroy()
        {
            picker.onValueChanged.RemoveListener(ColorChanged);
        }

        private void ColorChanged(Color newColor)
        {
            image.color = newColor;
        }
    }
}
