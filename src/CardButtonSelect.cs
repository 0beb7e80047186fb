using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class CardButtonSelect : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{

    /// <summary>
    /// Pressing subtracts 0.1 from x and y scale, and OnPointerUp adds the same 0.1 back. Keep the
    /// two amounts equal or the button drifts in size.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    { transform.localScale -= new Vector3(0.1f, 0.1f, 0); }
   
    public void OnPointerClick(PointerEventData eventData)
    {
		// The stat name is read from the third Text in the hierarchy (index 2), so the prefab's
		// child order must keep it there.
		Text[] allText=GetComponentsInChildren<Text>();
		string stat= allText[2].text;
	    
		GameObject.Find("Main Camera").GetComponent<BattleUnranked>().statSelected=stat;

		// statSelected is assigned first so it is already set when the turn ends.
		GameObject.Find("Main Camera").GetComponent<BattleUnranked>().playerEndsPlayersTurn();
		
    }
    public void OnPointerUp(PointerEventData eventData)
	{ transform.localScale += new Vector3(0.1f, 0.1f, 0); }
	
	
	//rendering of the stats
    
	public void OnPointerEnter (PointerEventData eventData)
	{
		
		   //there can be only one active card button
			GameObject.Find("Main Camera").GetComponent<BattleUnranked>().playerCardButtons=false;	
		
			
			
				//set the others to off both player1 and player2
				string[] buttonString={"", "Height", "Length", "Wingspan", "Weight", "Speed"};
			
			// Entry 0 is empty, so i runs from 1 to 5 over the five stats. For example, i=3 builds
			// "ButtonWingspanp1".
			for (int i = 1; i <= 5; i += 1)
		     {

		    	//reset the blue borders and make all stats invisible
				var name="Button"+ buttonString[i]+"p1";
								
				GameObject player1=GameObject.Find(name);
							
				Image[] images=player1.GetComponentsInChildren<Image>();
				
				// GetComponentsInChildren also returns an Image on this object itself, so index 1
				// depends on that hierarchy layout.
				images[1].enabled=false;
				
				
				var nameP2="Button"+ buttonString[i]+"p2";
								
				GameObject player2=GameObject.Find(nameP2);
							
				Image[] images2=player2.GetComponentsInChildren<Image>();
				
				images2[1].enabled=false;
				
				
		     }//end of stats for loop
			
			
			
			
		    Image[] images3=GetComponentsInChildren<Image>();
	
		    images3[1].enabled=true;


	
}
    public void OnPointerExit (PointerEventData eventData)
    {
  
		    Image[] images=GetComponentsInChildren<Image>();
		    images[1].enabled=false;
	
		    //there can be only one active card button
			GameObject.Find("Main Camera").GetComponent<BattleUnranked>().playerCardButtons=true;
    
    
    }

}//end of script
