// Stand-in for the third-party Joystick base class that src/FixedJoystick.cs, FloatingJoystick.cs and
// DynamicJoystick.cs extend, written from its callers.
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Horizontal and Vertical are (touch point - background centre) / radius, radius being half the
/// background's size; HandleInput cuts the length to 1, and releasing sets them back to zero.
/// </summary>
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float Horizontal => input.x;
    public float Vertical => input.y;

    [SerializeField] protected RectTransform background;
    Vector2 input = Vector2.zero;

    protected virtual void Start() { }

    public virtual void OnPointerDown(PointerEventData eventData) => OnDrag(eventData);

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.sizeDelta / 2;
        input = (ScreenPointToAnchoredPosition(eventData.position) - background.anchoredPosition) / radius;
        HandleInput(input.magnitude, input.normalized, radius, null);
    }

    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > 1) input = normalised;
    }

    public virtual void OnPointerUp(PointerEventData eventData) => input = Vector2.zero;

    /// <summary>A screen point in the joystick's own rect, where the background is placed.</summary>
    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition) => screenPosition - (Vector2)transform.position;
}
