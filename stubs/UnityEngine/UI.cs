// Stand-in for Unity's UI (UnityEngine.UI Graphic, MaskableGraphic, Image, Text) and UnityEngine.EventSystems (UIBehaviour, EventSystem). Data only.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        static EventSystem sCurrent;

        GameObject mSelected;

        /// <summary>Always exists here; the host selects the tapped object on it.</summary>
        public static EventSystem current
        {
            get { return sCurrent ?? (sCurrent = new EventSystem()); }
            set { sCurrent = value; }
        }

        public GameObject currentSelectedGameObject => mSelected;

        public void SetSelectedGameObject(GameObject selected) { mSelected = selected; }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        /// <summary>How much of a filled image shows, 0..1 (clamped as Unity).</summary>
        public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
        float mFillAmount = 1f;

        /// <summary>Sizes the image to its sprite; nothing to size here.</summary>
        public void SetNativeSize() { }
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }
}
