/*
 * Drives the deck-builder filter buttons and reruns the deck filter whenever a choice changes. The
 * upgrades button is an independent on/off switch. The quality buttons and the stat buttons each
 * form a group where at most one button is selected, and clicking the selected one clears that
 * group. Every handler first stores the new choice in the public fields and then calls
 * loadcardchange, so the Deck's FilterCards runs with the updated values. Button scale shows
 * state: 1 means active and 0.75 means dimmed.
 */
using UnityEngine;

public class ToggleFilters : MonoBehaviour
{
    /// <summary>
    /// Set to the same value as Toggle_Upgrades each time Upgrades runs.
    /// </summary>
    public bool filterUpgrades;
    public bool filterQuality;
    public bool filterStats;
    /// <summary>
    /// Holds the lowercase colour name of the selected quality, or an empty string when
    /// filterQuality is false.
    /// </summary>
    public string filterquality;
    /// <summary>
    /// Holds the lowercase name of the selected stat, or an empty string when filterStats is false.
    /// </summary>
    public string filterstat;

    /// <summary>
    /// Private flags record which button is on. Within the quality group and within the stat group,
    /// the handlers leave at most one flag true.
    /// </summary>
    private bool Toggle_Upgrades;


    private bool Toggle_White;
    private bool Toggle_Green;
    private bool Toggle_Blue;
    private bool Toggle_Purple;
    private bool Toggle_Orange;

    private bool Toggle_Height;
    private bool Toggle_Length;
    private bool Toggle_Wingspan;
    private bool Toggle_Weight;
    private bool Toggle_Speed;

    /// <summary>
    /// Flips the upgrades flag, resizes its button to match, then refilters. The Debug.Log call
    /// shows the state before the flip.
    /// </summary>
    public void Upgrades()
    {
        Debug.Log(Toggle_Upgrades);
        if (Toggle_Upgrades == true)
        {
            Toggle_Upgrades = false;
            // GameObject.Find only returns active objects, so the button named here must be active
            // in the scene, or the scale assignment has no object to act on.
            GameObject toggleup = GameObject.Find("Toggle-Upgrades");
            toggleup.transform.localScale = new Vector3(.75f,.75f,0f);
            filterUpgrades = false;
            loadcardchange();
            
        }
        else
        {
            Toggle_Upgrades = true;
            GameObject toggleup = GameObject.Find("Toggle-Upgrades");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            filterUpgrades = true;
            loadcardchange();
        }
    }

    /// <summary>
    /// Clears every quality flag and dims all five buttons. A quality handler calls this before
    /// selecting its own button, which removes any earlier selection.
    /// </summary>
    void turn_off_qualities()
    {
        Toggle_White = false;
        GameObject toggleup = GameObject.Find("Toggle-White");
        toggleup.transform.localScale = new Vector3(.75f,.75f,0f);
        Toggle_Green = false;
        GameObject toggleup2 = GameObject.Find("Toggle-Green");
        toggleup2.transform.localScale = new Vector3(.75f,.75f,0f);
        Toggle_Blue = false;
        GameObject toggleup3 = GameObject.Find("Toggle-Blue");
        toggleup3.transform.localScale = new Vector3(.75f,.75f,0f);
        Toggle_Purple = false;
        GameObject toggleup4 = GameObject.Find("Toggle-Purple");
        toggleup4.transform.localScale = new Vector3(.75f,.75f,0f);
        Toggle_Orange = false;
        GameObject toggleup5 = GameObject.Find("Toggle-Orange");
        toggleup5.transform.localScale = new Vector3(.75f,.75f,0f);
    }
    /// <summary>
    /// Clears every quality flag but sets all five buttons back to full size. With no quality
    /// filter active, every quality button therefore looks active rather than dimmed.
    /// </summary>
    void turn_off_all_qualities()
    {
        Toggle_White = false;
        GameObject toggleup = GameObject.Find("Toggle-White");
        toggleup.transform.localScale = new Vector3(1f,1f,0f);
        Toggle_Green = false;
        GameObject toggleup2 = GameObject.Find("Toggle-Green");
        toggleup2.transform.localScale = new Vector3(1f,1f,0f);
        Toggle_Blue = false;
        GameObject toggleup3 = GameObject.Find("Toggle-Blue");
        toggleup3.transform.localScale = new Vector3(1f,1f,0f);
        Toggle_Purple = false;
        GameObject toggleup4 = GameObject.Find("Toggle-Purple");
        toggleup4.transform.localScale = new Vector3(1f,1f,0f);
        Toggle_Orange = false;
        GameObject toggleup5 = GameObject.Find("Toggle-Orange");
        toggleup5.transform.localScale = new Vector3(1f,1f,0f);
    }
    
    /// <summary>
    /// Each of the five quality handlers follows this pattern. For example, if Green is selected
    /// and White is clicked, all buttons are dimmed, White is enlarged, filterquality becomes
    /// "white" and the deck is refiltered. Clicking White again clears the group and restores all
    /// buttons to full size.
    /// </summary>
    public void White()
    {
        if (Toggle_White == true)
        {
            turn_off_all_qualities();
            filterQuality = false;
            filterquality = string.Empty;
            loadcardchange();

        }
        else
        {
            // This must run before Toggle_White is set to true, because it sets every quality
            // flag, including this one, back to false.
            turn_off_qualities();
            Toggle_White = true;
            GameObject toggleup = GameObject.Find("Toggle-White");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            // Both filter fields are assigned before loadcardchange, so the refilter sees the new
            // selection.
            filterQuality = true;
            filterquality = "white";
            loadcardchange();

        }
    }

    public void Green()
    {
        if (Toggle_Green == true)
        {
            turn_off_all_qualities();
            filterQuality = false;
            filterquality = string.Empty;
            loadcardchange();

        }
        else
        {
            turn_off_qualities();
            Toggle_Green = true;
            GameObject toggleup = GameObject.Find("Toggle-Green");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            filterQuality = true;
            filterquality = "green";
            loadcardchange();

        }
    }

    public void Blue()
    {
        if (Toggle_Blue == true)
        {
            turn_off_all_qualities();
            filterQuality = false;
            filterquality = string.Empty;
            loadcardchange();

        }
        else
        {
            turn_off_qualities();
            Toggle_Blue = true;
            GameObject toggleup = GameObject.Find("Toggle-Blue");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            filterQuality = true;
            filterquality = "blue";
            loadcardchange();

        }
    }

    public void Purple()
    {
        if (Toggle_Purple == true)
        {
            turn_off_all_qualities();
            filterQuality = false;
            filterquality = string.Empty;
            loadcardchange();

        }
        else
        {
            turn_off_qualities();
            Toggle_Purple = true;
            GameObject toggleup = GameObject.Find("Toggle-Purple");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            filterQuality = true;
            filterquality = "purple";
            loadcardchange();

        }
    }

    public void Orange()
    {
        if (Toggle_Orange == true)
        {
            turn_off_all_qualities();
            filterQuality = false;
            filterquality = string.Empty;
            loadcardchange();

        }
        else
        {
            turn_off_qualities();
            Toggle_Orange = true;
            GameObject toggleup = GameObject.Find("Toggle-Orange");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            filterQuality = true;
            filterquality = "orange";
            loadcardchange();

        }
    }




    /// <summary>
    /// Clears all five stat flags and dims their buttons. It works like turn_off_qualities but only
    /// touches the stat group, so a selected quality is left as it is.
    /// </summary>
    void turn_off_stats()
    {
        Toggle_Height = false;
        GameObject toggleup = GameObject.Find("Toggle-Height");
        toggleup.transform.localScale = new Vector3(.75f,.75f,0f);
        Toggle_Length = false;
        GameObject toggleup2 = GameObject.Find("Toggle-Length");
        toggleup2.transform.localScale = new Vector3(.75f,.75f,0f);
        Toggle_Wingspan = false;
        GameObject toggleup3 = GameObject.Find("Toggle-Wingspan");
        toggleup3.transform.localScale = new Vector3(.75f,.75f,0f);
        Toggle_Weight = false;
        GameObject toggleup4 = GameObject.Find("Toggle-Weight");
        toggleup4.transform.localScale = new Vector3(.75f,.75f,0f);
        Toggle_Speed = false;
        GameObject toggleup5 = GameObject.Find("Toggle-Speed");
        toggleup5.transform.localScale = new Vector3(.75f,.75f,0f);
    }
    /// <summary>
    /// Clears the stat flags and returns every stat button to full size. This is the look shown
    /// when no stat filter is active.
    /// </summary>
    void turn_off_all_stats()
    {
        Toggle_Height = false;
        GameObject toggleup = GameObject.Find("Toggle-Height");
        toggleup.transform.localScale = new Vector3(1f,1f,0f);
        Toggle_Length = false;
        GameObject toggleup2 = GameObject.Find("Toggle-Length");
        toggleup2.transform.localScale = new Vector3(1f,1f,0f);
        Toggle_Wingspan = false;
        GameObject toggleup3 = GameObject.Find("Toggle-Wingspan");
        toggleup3.transform.localScale = new Vector3(1f,1f,0f);
        Toggle_Weight = false;
        GameObject toggleup4 = GameObject.Find("Toggle-Weight"); 
        toggleup4.transform.localScale = new Vector3(1f,1f,0f);
        Toggle_Speed = false;
        GameObject toggleup5 = GameObject.Find("Toggle-Speed");
        toggleup5.transform.localScale = new Vector3(1f,1f,0f);
    }

    /// <summary>
    /// The stat handlers repeat the quality pattern on their own fields. Selecting Height sets
    /// filterstat to "height" and dims the other four stat buttons; clicking it again empties
    /// filterstat and resets the group.
    /// </summary>
    public void Height()
    {
        if (Toggle_Height == true)
        {
            turn_off_all_stats();
            filterStats = false;
            filterstat = string.Empty;
            loadcardchange();

        }
        else
        {
            // This runs before Toggle_Height is set to true, because it clears all stat flags,
            // including this one.
            turn_off_stats();
            Toggle_Height = true;
            GameObject toggleup = GameObject.Find("Toggle-Height");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            filterStats = true;
            filterstat = "height";
            loadcardchange();

        }
    }
    public void Length()
    {
        if (Toggle_Length == true)
        {
            turn_off_all_stats();
            filterStats = false;
            filterstat = string.Empty;
            loadcardchange();

        }
        else
        {
            turn_off_stats();
            Toggle_Length = true;
            GameObject toggleup = GameObject.Find("Toggle-Length");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            filterStats = true;
            filterstat = "length";
            loadcardchange();

        }
    }

    public void Wingspan()
    {
        if (Toggle_Wingspan == true)
        {
            turn_off_all_stats();
            filterStats = false;
            filterstat = string.Empty;
            loadcardchange();

        }
        else
        {
            turn_off_stats();
            Toggle_Wingspan = true;
            GameObject toggleup = GameObject.Find("Toggle-Wingspan");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            filterStats = true;
            filterstat = "wingspan";
            loadcardchange();

        }
    }

    public void Weight()
    {
        if (Toggle_Weight == true)
        {
            turn_off_all_stats();
            filterStats = false;
            filterstat = string.Empty;
            loadcardchange();

        }
        else
        {
            turn_off_stats();
            Toggle_Weight = true;
            GameObject toggleup = GameObject.Find("Toggle-Weight");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            filterStats = true;
            filterstat = "weight";
            loadcardchange();

        }
    }

    public void Speed()
    {
        if (Toggle_Speed == true)
        {
            turn_off_all_stats();
            filterStats = false;
            filterstat = string.Empty;
            loadcardchange();

        }
        else
        {
            turn_off_stats();
            Toggle_Speed = true;
            GameObject toggleup = GameObject.Find("Toggle-Speed");
            toggleup.transform.localScale = new Vector3(1f,1f,0f);
            filterStats = true;
            filterstat = "speed";
            loadcardchange();

        }
    }

    /// <summary>
    /// Looks up the Deck component on every call. An active object named "Main Camera" carrying a
    /// Deck must exist when any filter button is pressed.
    /// </summary>
    void loadcardchange() {
        Deck deckcards = GameObject.Find("Main Camera").GetComponent<Deck>();
        deckcards.FilterCards();
    }

}
