/*
 * Turns a ScrollRect-based card box into a drag source for deck swapping. A press records where
 * the pointer started; Update then watches the pointer and, once it has moved more than 20 pixels
 * on either axis, copies this box's texts, sprite and colour onto the shared MovingDino object,
 * enables its DeckSwapCards component and shows its canvas. Ending the drag clears that state and
 * hands control to DeckSwapCards.EndedDrag. None of the drag overrides call the ScrollRect base
 * methods, so the box itself never scrolls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
//Moves the item detail around
public class DeckSwapImageMove : ScrollRect
{
    private bool routeToParent = false;
    GameObject MovingDino;
    public ScrollRect myScrollRect;
    private Vector3 lastMouseCoordinate;
    /// <summary>
    /// Screen position of the pointer in pixels when the drag began; Update measures movement from
    /// here.
    /// </summary>
    private Vector3 mousePos;
    private Vector3 worldPos;
    /// <summary>
    /// True only between OnBeginDrag and OnEndDrag, and it is the sole gate for the work in Update.
    /// </summary>
    private bool draginprocess;
    private float distancesY;
    private float distancesX;
    

    void Start()
    {
        myScrollRect = GetComponent<ScrollRect>();
    }


    void Update()
    {

        if(draginprocess==true)
        {
         // Example: a drag that starts at y 100 with the pointer now at y 125 gives 25, which
         // passes the 20 pixel threshold below.
         distancesY = Input.mousePosition.y - mousePos.y;
         distancesX = Input.mousePosition.x - mousePos.x;
            // The vertical test runs first, so the horizontal branch is reached only while
            // vertical movement stays within 20 pixels. Once past the threshold, every frame
            // repeats the lookups and the copy.
            if (distancesY > 20 || distancesY < -20)
            {
                MovingDino = GameObject.Find("MovingDino");
                DeckSwapCards Swap = MovingDino.GetComponent<DeckSwapCards>();
               
                Swap.enabled = true;
                setMovingDinoDetails();
                  GameObject movingcanvas = GameObject.Find("Canvas_movingDino");
                Canvas cancanvas = movingcanvas.GetComponent<Canvas>();
                cancanvas.enabled = true;
                
            }
            else if(distancesX > 20 || distancesX < -20)
            {
               
                MovingDino = GameObject.Find("MovingDino");
                DeckSwapCards Swap = MovingDino.GetComponent<DeckSwapCards>();
                Swap.enabled = true;
                setMovingDinoDetails();
                GameObject movingcanvas = GameObject.Find("Canvas_movingDino");
                Canvas cancanvas = movingcanvas.GetComponent<Canvas>();
                cancanvas.enabled = true;
                
            }
        }
       
    }

    void setMovingDinoDetails()
    {
        Image[] imageArray = GetComponentsInChildren<Image>();
        Text[] text = GetComponentsInChildren<Text>();

        // Indices follow GetComponentsInChildren order: the object's own component first, then its
        // children depth first. Both hierarchies need at least three Text and three Image
        // components.
        Image[] Mimage = MovingDino.GetComponentsInChildren<Image>();
        Text[] Mtext = MovingDino.GetComponentsInChildren<Text>();

        Mtext[0].text = text[0].text;
        Mtext[1].text = text[1].text;
        Mtext[2].text = text[2].text;
        Mimage[2].sprite = imageArray[2].sprite;
        Mimage[0].color = imageArray[0].color;
    }

    public override void OnDrag(PointerEventData eventData)
    {
       
    }
    public override void OnBeginDrag(PointerEventData eventData)
    {
        draginprocess = true;
        mousePos = Vector3.zero;
        mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
    }

    public override void  OnEndDrag(PointerEventData eventData)
    {
        routeToParent = false;
        draginprocess = false;
        // myScrollRect is the first ScrollRect on this object, which can be this component itself.
        myScrollRect.enabled = true;
        distancesY = 0;
        distancesX = 0;
        mousePos = Vector3.zero;
        mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
        MovingDino = GameObject.Find("MovingDino");
        MovingDino.GetComponent<DeckSwapCards>().EndedDrag();
    }

}
