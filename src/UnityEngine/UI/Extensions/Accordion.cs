/*
 * Holds an accordion group's transition settings, Instant or Tween, plus a duration, and exposes
 * both as properties. Unity adds a VerticalLayoutGroup, ContentSizeFitter and ToggleGroup
 * alongside it when the component is attached.
 */
namespace UnityEngine.UI.Extensions {
    [AddComponentMenu("UI/Extensions/Accordion/Accordion Group")]
    [RequireComponent(typeof(VerticalLayoutGroup))]
    [RequireComponent(typeof(ContentSizeFitter))]
    [RequireComponent(typeof(ToggleGroup))]
    public class Accordion : MonoBehaviour {

        /// <summary>
        /// Defaults to Instant, so the duration below has no role unless this is set to Tween.
        /// </summary>
        [SerializeField] private Accordion.Transition m_Transition = Accordion.Transition.Instant;

        [SerializeField] private float m_TransitionDuration = 0.3f;

        public enum Transition { Instant, Tween }

        public Accordion.Transition transition
        {
            get { return m_Transition; }
            set { m_Transition = value; }
        }

        public float transitionDuration
        {
            get { return m_TransitionDuration; }
            set { m_TransitionDuration = value; }
        }
    }
}
