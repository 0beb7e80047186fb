/*
 * Lets a card be lifted out of its layout group and dragged. It works either through the
 * EventSystem drag callbacks or by enabling the component so the card follows the mouse each frame
 * until EndedDrag is called. Both paths leave an empty placeholder with the card's layout size in
 * the old parent, lift the card higher in the hierarchy and turn off its raycast blocking. Both
 * then put the card back under parentToReturnTo and destroy the placeholder.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DeckSwapCards : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler 
{
    public enum Slot { INVENTORY, HAND, DECK };
    public Transform parentToReturnTo = null;
    public Transform placeholderParent = null;
    GameObject placeholder = null;
    public Slot typeOfItem;

    private bool stilldragging;

    void Awake()
    {
        // Starts disabled, so OnEnable and Update run only after other code enables the component
        // to begin a mouse-follow drag.
        this.enabled = false;
    }

    private void OnEnable()
    {
        stilldragging = true;
        transform.position = Input.mousePosition;

        MakePlaceholder();
        // Four levels up takes the card outside its layout group so the layout stops positioning
        // it. Raycast blocking is cleared so pointer events reach whatever lies beneath the card.
        this.transform.SetParent(this.transform.parent.parent.parent.parent);

        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    /// <summary>
    /// The placeholder takes the card's layout size in its old parent so the layout keeps a gap
    /// while the card is lifted; that parent is where the card returns.
    /// </summary>
    void MakePlaceholder()
    {
        placeholder = new GameObject();
        placeholder.transform.SetParent(this.transform.parent);
        LayoutElement le = placeholder.AddComponent<LayoutElement>();
        le.preferredWidth = this.GetComponent<LayoutElement>().preferredWidth;
        le.preferredHeight = this.GetComponent<LayoutElement>().preferredHeight;
        le.flexibleHeight = 0;
        le.flexibleWidth = 0;

        parentToReturnTo = this.transform.parent;
        placeholderParent = parentToReturnTo;
    }

    private void Update()
    {
        if (stilldragging)
        {
            transform.position = Input.mousePosition;
            // placeholderParent is public and is only read here; if other code changes it, the gap
            // moves to that new parent.
            if (placeholder.transform.parent != placeholderParent)
            {
                placeholder.transform.SetParent(placeholderParent);
            }
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        MakePlaceholder();
        placeholder.transform.SetSiblingIndex(this.transform.GetSiblingIndex());
        // Goes three levels up here, one fewer than OnEnable.
        this.transform.SetParent(this.transform.parent.parent.parent);

        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        this.transform.position = eventData.position;

        if (placeholder.transform.parent != placeholderParent)
        {
            placeholder.transform.SetParent(placeholderParent);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        this.transform.SetParent(parentToReturnTo);
        // The placeholder's index is read before Destroy, and the card takes that slot. If the
        // placeholder was moved to another parent, the index comes from that parent, not from
        // parentToReturnTo.
        this.transform.SetSiblingIndex(placeholder.transform.GetSiblingIndex());
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        Destroy(placeholder);

        Vector3 newOne = transform.localPosition;
        // Only y is zeroed; x stays where the drop left it.
        newOne.y = 0;
        transform.localPosition = newOne;
        eventData.Reset();
    }

    public void EndedDrag()
    {
        stilldragging = false;
        this.transform.SetParent(parentToReturnTo);
        // Unlike OnEndDrag, this keeps no sibling index. It also stops the Update loop and
        // disables the component again.
        this.transform.localPosition = new Vector3(0f, 0f, 0f);

        GetComponent<CanvasGroup>().blocksRaycasts = true;

        Destroy(placeholder);
        this.enabled = false;
    }
}
