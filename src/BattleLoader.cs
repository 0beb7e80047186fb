/*
 * Shows a random tip on the loading screen, then asks the battle server for the current user's
 * match and copies the reply into the TheLibrary component on the "Main Library" object. The reply
 * is one record of pipe-separated key:value fields; it becomes entries in that component's strings
 * dictionary and its matchstart. The match ID from that reply is sent in a second request for the
 * match log, whose semicolon-separated records fill parallel arrays on the same component. The
 * match type then picks the battle scene to load, or the title screen if the type is not known.
 * Start begins this chain; battleConnect must finish before fetchbattlelog starts, because
 * matchtypename carries the type from the first reply to the second step; GetDataValue does all
 * field extraction for both replies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using System;

public class BattleLoader : MonoBehaviour
{
    /// <summary>
    /// Object named "SceneLoader", found in Start; its child Text shows the tip while the requests
    /// run.
    /// </summary>
    private GameObject loadingscreen;
    private Text loadingText;
    /// <summary>
    /// Pieces of the first server reply split on ';'; only element 0 is ever read.
    /// </summary>
    string[] playerDetails;
    /// <summary>
    /// Pieces of the log reply split on ';'. Being public, it still holds the raw log records,
    /// including the final piece that is skipped, after fetchbattlelog has run.
    /// </summary>
    public string[] messagesDetails;

    /// <summary>
    /// Set in battleConnect to "battle" plus the server's match type, then checked and rewritten to
    /// a scene name in fetchbattlelog, so it only holds a usable value once the first reply has
    /// been handled.
    /// </summary>
    private string matchtypename;

    /// <summary>
    /// Tip texts using rich-text color tags; the first four entries are identical, so with five
    /// entries the rank tip is picked with chance 4/5 and the draw rule with chance 1/5.
    /// </summary>
    public string[] Descriptions = { "There are 5 ranks of dinosaurs; <color=#81807FFF>common</color>, <color=#24942DFF>uncommon</color>, <color=#1D77FFFF>rare</color>, <color=#960FD0FF>epic</color> and <color=#F0831EFF>legendary</color>.",
        "There are 5 ranks of dinosaurs; <color=#81807FFF>common</color>, <color=#24942DFF>uncommon</color>, <color=#1D77FFFF>rare</color>, <color=#960FD0FF>epic</color> and <color=#F0831EFF>legendary</color>.",
        "There are 5 ranks of dinosaurs; <color=#81807FFF>common</color>, <color=#24942DFF>uncommon</color>, <color=#1D77FFFF>rare</color>, <color=#960FD0FF>epic</color> and <color=#F0831EFF>legendary</color>.",
        "There are 5 ranks of dinosaurs; <color=#81807FFF>common</color>, <color=#24942DFF>uncommon</color>, <color=#1D77FFFF>rare</color>, <color=#960FD0FF>epic</color> and <color=#F0831EFF>legendary</color>.",
        "If the selection round is a draw, a random player gets to go first in the next round."};

    /// <summary>
    /// Match type names accepted by fetchbattlelog. Each ranked variant and "battleaimatch" is
    /// mapped to a shared scene name before loading, so only "battleunranked" and "battleranked"
    /// are used as scene names.
    /// </summary>
    private string[] MatchTypes = { "battleunranked", "battleaimatch", "battleranked0", "battlerankedX", "battleranked1_5", "battleranked6_10" };
    // Start is called before the first frame update
    void Start()
    {
        // Find returns null if no active object has this name, and the next line would then throw,
        // so the loading-screen object must be active in the scene when Start runs.
        loadingscreen = GameObject.Find("SceneLoader");
        loadingText = loadingscreen.GetComponentInChildren<Text>();
        // The int overload of Random.Range excludes its upper bound, so any index from 0 to Length
        // - 1 can be drawn and none falls outside the array.
        string loadText = Descriptions[UnityEngine.Random.Range(0, Descriptions.Length)];
        loadingText.text = loadText;

        // The server identifies the player only by the ID field, taken from SceneDataShare.userID,
        // so that value must already be set by the time this scene starts.
        WWWForm battleForm = new WWWForm();
        battleForm.AddField("ID", SceneDataShare.userID);
        string battleurl = "https://game-server.example/unityttdinobattleconnect.php";
        WWW battleWWW = new WWW(battleurl, battleForm);
        // The request is already running once created; the coroutine only waits for it and handles
        // the reply, so Start returns at once and the tip stays on screen meanwhile.
        StartCoroutine(battleConnect(battleWWW));
    }

    /// <summary>
    /// Waits for the match request, then parses its first ';'-separated record into
    /// TheLibrary.strings: match ID and type, the requesting player's ID, and for both player slots
    /// an id, level, name and the thirty p#c# and thirty p#l# values. It works out which slot is
    /// the local player, stores each side's selected card under that slot's key, builds matchstart
    /// from six date and time fields, and finally starts the log request with the match ID. If the
    /// request reports an error, nothing further happens and the loading screen stays up.
    /// </summary>
    IEnumerator battleConnect(WWW battleWWW)
    {
        // Yielding a WWW suspends the coroutine until the download is complete, so error and text
        // below are final.
        yield return battleWWW;


        // Only the success path exists; a failed request leaves every value in TheLibrary
        // unchanged and no scene change follows.
        if (battleWWW.error == null)
        {
            // Records are split on ';' and fields within a record on '|', the latter inside
            // GetDataValue. All values here come from the first record, so any text after the
            // first ';' is ignored.
            playerDetails = battleWWW.text.Split(';');

            // Each line below repeats GameObject.Find, so the "Main Library" object must exist and
            // keep its TheLibrary component for as long as this coroutine runs.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchid"] = GetDataValue(playerDetails[0], "matchid:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchtype"] = GetDataValue(playerDetails[0], "matchtype:");

            // This is the ID the server reports for the requester; the comparisons further down
            // use it to tell which of the two slots belongs to the local player.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerid"] = GetDataValue(playerDetails[0], "playerid:");

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1id"] = GetDataValue(playerDetails[0], "p1id:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1level"] = GetDataValue(playerDetails[0], "p1level:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"] = GetDataValue(playerDetails[0], "p1name:");

            // Thirty numbered p1c keys, from p1c1 to p1c30, are copied verbatim as strings. The
            // trailing ':' in each search key keeps "p1c1:" from matching inside "p1c10:", because
            // there the character after "p1c1" is "0", not ':'.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c1"] = GetDataValue(playerDetails[0], "p1c1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c2"] = GetDataValue(playerDetails[0], "p1c2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c3"] = GetDataValue(playerDetails[0], "p1c3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c4"] = GetDataValue(playerDetails[0], "p1c4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c5"] = GetDataValue(playerDetails[0], "p1c5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c6"] = GetDataValue(playerDetails[0], "p1c6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c7"] = GetDataValue(playerDetails[0], "p1c7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c8"] = GetDataValue(playerDetails[0], "p1c8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c9"] = GetDataValue(playerDetails[0], "p1c9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c10"] = GetDataValue(playerDetails[0], "p1c10:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c11"] = GetDataValue(playerDetails[0], "p1c11:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c12"] = GetDataValue(playerDetails[0], "p1c12:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c13"] = GetDataValue(playerDetails[0], "p1c13:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c14"] = GetDataValue(playerDetails[0], "p1c14:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c15"] = GetDataValue(playerDetails[0], "p1c15:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c16"] = GetDataValue(playerDetails[0], "p1c16:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c17"] = GetDataValue(playerDetails[0], "p1c17:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c18"] = GetDataValue(playerDetails[0], "p1c18:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c19"] = GetDataValue(playerDetails[0], "p1c19:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c20"] = GetDataValue(playerDetails[0], "p1c20:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c21"] = GetDataValue(playerDetails[0], "p1c21:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c22"] = GetDataValue(playerDetails[0], "p1c22:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c23"] = GetDataValue(playerDetails[0], "p1c23:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c24"] = GetDataValue(playerDetails[0], "p1c24:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c25"] = GetDataValue(playerDetails[0], "p1c25:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c26"] = GetDataValue(playerDetails[0], "p1c26:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c27"] = GetDataValue(playerDetails[0], "p1c27:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c28"] = GetDataValue(playerDetails[0], "p1c28:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c29"] = GetDataValue(playerDetails[0], "p1c29:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1c30"] = GetDataValue(playerDetails[0], "p1c30:");

            // The thirty p1l keys follow the same pattern as the p1c keys above: string values, no
            // parsing.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l1"] = GetDataValue(playerDetails[0], "p1l1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l2"] = GetDataValue(playerDetails[0], "p1l2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l3"] = GetDataValue(playerDetails[0], "p1l3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l4"] = GetDataValue(playerDetails[0], "p1l4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l5"] = GetDataValue(playerDetails[0], "p1l5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l6"] = GetDataValue(playerDetails[0], "p1l6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l7"] = GetDataValue(playerDetails[0], "p1l7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l8"] = GetDataValue(playerDetails[0], "p1l8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l9"] = GetDataValue(playerDetails[0], "p1l9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l10"] = GetDataValue(playerDetails[0], "p1l10:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l11"] = GetDataValue(playerDetails[0], "p1l11:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l12"] = GetDataValue(playerDetails[0], "p1l12:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l13"] = GetDataValue(playerDetails[0], "p1l13:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l14"] = GetDataValue(playerDetails[0], "p1l14:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l15"] = GetDataValue(playerDetails[0], "p1l15:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l16"] = GetDataValue(playerDetails[0], "p1l16:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l17"] = GetDataValue(playerDetails[0], "p1l17:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l18"] = GetDataValue(playerDetails[0], "p1l18:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l19"] = GetDataValue(playerDetails[0], "p1l19:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l20"] = GetDataValue(playerDetails[0], "p1l20:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l21"] = GetDataValue(playerDetails[0], "p1l21:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l22"] = GetDataValue(playerDetails[0], "p1l22:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l23"] = GetDataValue(playerDetails[0], "p1l23:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l24"] = GetDataValue(playerDetails[0], "p1l24:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l25"] = GetDataValue(playerDetails[0], "p1l25:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l26"] = GetDataValue(playerDetails[0], "p1l26:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l27"] = GetDataValue(playerDetails[0], "p1l27:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l28"] = GetDataValue(playerDetails[0], "p1l28:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l29"] = GetDataValue(playerDetails[0], "p1l29:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1l30"] = GetDataValue(playerDetails[0], "p1l30:");

            // The same fields for the second slot, read from the same record with a "p2" prefix.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2id"] = GetDataValue(playerDetails[0], "p2id:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2level"] = GetDataValue(playerDetails[0], "p2level:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"] = GetDataValue(playerDetails[0], "p2name:");

            // Thirty p2c values, p2c1 to p2c30, copied exactly like the p1c values.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c1"] = GetDataValue(playerDetails[0], "p2c1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c2"] = GetDataValue(playerDetails[0], "p2c2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c3"] = GetDataValue(playerDetails[0], "p2c3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c4"] = GetDataValue(playerDetails[0], "p2c4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c5"] = GetDataValue(playerDetails[0], "p2c5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c6"] = GetDataValue(playerDetails[0], "p2c6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c7"] = GetDataValue(playerDetails[0], "p2c7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c8"] = GetDataValue(playerDetails[0], "p2c8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c9"] = GetDataValue(playerDetails[0], "p2c9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c10"] = GetDataValue(playerDetails[0], "p2c10:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c11"] = GetDataValue(playerDetails[0], "p2c11:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c12"] = GetDataValue(playerDetails[0], "p2c12:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c13"] = GetDataValue(playerDetails[0], "p2c13:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c14"] = GetDataValue(playerDetails[0], "p2c14:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c15"] = GetDataValue(playerDetails[0], "p2c15:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c16"] = GetDataValue(playerDetails[0], "p2c16:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c17"] = GetDataValue(playerDetails[0], "p2c17:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c18"] = GetDataValue(playerDetails[0], "p2c18:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c19"] = GetDataValue(playerDetails[0], "p2c19:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c20"] = GetDataValue(playerDetails[0], "p2c20:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c21"] = GetDataValue(playerDetails[0], "p2c21:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c22"] = GetDataValue(playerDetails[0], "p2c22:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c23"] = GetDataValue(playerDetails[0], "p2c23:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c24"] = GetDataValue(playerDetails[0], "p2c24:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c25"] = GetDataValue(playerDetails[0], "p2c25:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c26"] = GetDataValue(playerDetails[0], "p2c26:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c27"] = GetDataValue(playerDetails[0], "p2c27:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c28"] = GetDataValue(playerDetails[0], "p2c28:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c29"] = GetDataValue(playerDetails[0], "p2c29:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2c30"] = GetDataValue(playerDetails[0], "p2c30:");

            // Thirty p2l values, p2l1 to p2l30, copied exactly like the p1l values.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l1"] = GetDataValue(playerDetails[0], "p2l1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l2"] = GetDataValue(playerDetails[0], "p2l2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l3"] = GetDataValue(playerDetails[0], "p2l3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l4"] = GetDataValue(playerDetails[0], "p2l4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l5"] = GetDataValue(playerDetails[0], "p2l5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l6"] = GetDataValue(playerDetails[0], "p2l6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l7"] = GetDataValue(playerDetails[0], "p2l7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l8"] = GetDataValue(playerDetails[0], "p2l8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l9"] = GetDataValue(playerDetails[0], "p2l9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l10"] = GetDataValue(playerDetails[0], "p2l10:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l11"] = GetDataValue(playerDetails[0], "p2l11:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l12"] = GetDataValue(playerDetails[0], "p2l12:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l13"] = GetDataValue(playerDetails[0], "p2l13:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l14"] = GetDataValue(playerDetails[0], "p2l14:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l15"] = GetDataValue(playerDetails[0], "p2l15:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l16"] = GetDataValue(playerDetails[0], "p2l16:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l17"] = GetDataValue(playerDetails[0], "p2l17:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l18"] = GetDataValue(playerDetails[0], "p2l18:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l19"] = GetDataValue(playerDetails[0], "p2l19:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l20"] = GetDataValue(playerDetails[0], "p2l20:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l21"] = GetDataValue(playerDetails[0], "p2l21:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l22"] = GetDataValue(playerDetails[0], "p2l22:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l23"] = GetDataValue(playerDetails[0], "p2l23:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l24"] = GetDataValue(playerDetails[0], "p2l24:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l25"] = GetDataValue(playerDetails[0], "p2l25:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l26"] = GetDataValue(playerDetails[0], "p2l26:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l27"] = GetDataValue(playerDetails[0], "p2l27:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l28"] = GetDataValue(playerDetails[0], "p2l28:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l29"] = GetDataValue(playerDetails[0], "p2l29:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2l30"] = GetDataValue(playerDetails[0], "p2l30:");

            // Comparison is on the raw strings, so "7" and "07" count as different IDs. A match on
            // p1id makes the local player slot 1 and the opponent slot 2; the next branch does the
            // reverse.
            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerid"] == GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1id"])
            {
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"] = "1";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentnumber"] = "2";
            }
            else if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerid"] == GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2id"])
            {
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"] = "2";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentnumber"] = "1";
            }
            else
            {
                // Neither slot holds the requester's ID. LoadScene only schedules the change and
                // does not end this coroutine, so the steps below still run and read whatever
                // "playernumber" then holds.
                Debug.Log("player id error");
                SceneManager.LoadScene("Titlescreen");
            }

            // The server reports the cards from the requester's side as playercard and
            // opponentcard; here they are filed by slot. With playernumber "2", for example,
            // playercard goes to "p2cselected" and opponentcard to "p1cselected".
            string playernumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"];
            string playerkey = "p" + playernumber + "cselected";
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerkey] = GetDataValue(playerDetails[0], "playercard:");


            string opponentnumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentnumber"];
            string opponentkey = "p" + opponentnumber + "cselected";
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[opponentkey] = GetDataValue(playerDetails[0], "opponentcard:");

            // int.Parse throws FormatException on an empty or non-numeric field, and the DateTime
            // constructor throws if the six parts do not form a real date and time, such as month
            // 13. In either case the coroutine stops before the log is requested.
            int startdateyear = int.Parse(GetDataValue(playerDetails[0], "year:"));
            int startdatemonth = int.Parse(GetDataValue(playerDetails[0], "month:"));
            int startdateday = int.Parse(GetDataValue(playerDetails[0], "day:"));
            int starttimehour = int.Parse(GetDataValue(playerDetails[0], "hour:"));
            int starttimeminute = int.Parse(GetDataValue(playerDetails[0], "minute:"));
            int starttimesecond = int.Parse(GetDataValue(playerDetails[0], "second:"));
            // The value is built with DateTimeKind.Unspecified; nothing here ties it to a time
            // zone, and the raw servertime field is stored next to it as an unparsed string.
            DateTime matchstart = new DateTime(startdateyear, startdatemonth, startdateday, starttimehour, starttimeminute, starttimesecond);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().matchstart = matchstart;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["servertime"] = GetDataValue(playerDetails[0], "servertime:");

            // The server's type is prefixed so it can be compared against MatchTypes; for example
            // "ranked1_5" becomes "battleranked1_5".
            matchtypename = "battle" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchtype"];

            // The second request is sent only after every field above has been stored, so the log
            // handler can rely on matchid and matchtypename being set.
            WWWForm logform = new WWWForm();
            logform.AddField("MatchID", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchid"]);
            string logurl = "https://game-server.example/unityttdinofetchbattlelog.php";
            WWW logWWW = new WWW(logurl, logform);
            StartCoroutine(fetchbattlelog(logWWW));
            
        }
    }

    /// <summary>
    /// Waits for the match log, splits it into ';'-separated records and copies ten fields from
    /// each record into parallel arrays on TheLibrary, all resized to the record count first. For a
    /// known match type it then records the first record's winner as selectWinner, sets currenTurn
    /// to the last record's index and loads the matching battle scene; an unknown type goes back to
    /// the title screen. A failed request leaves everything unchanged.
    /// </summary>
    IEnumerator fetchbattlelog(WWW logWWW)
    {
        yield return logWWW;


        if (logWWW.error == null)
        {
            string logtext = logWWW.text;
            // Split keeps the text after the last ';' as one more element, so a reply "a;b;" gives
            // three pieces: "a", "b" and "".
            messagesDetails = logtext.Split(';');
            int messagecount = messagesDetails.Count();
            // The last split piece is dropped, on the expectation that every record ends with ';'.
            // For "a;b;", 3 pieces give 2 records. An empty reply gives one empty piece and 0
            // records, and a reply without the trailing ';' loses its final record.
            messagecount--;

            // matchloglength and every array below share this count, so index i in each array
            // refers to the same log record.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().matchloglength = messagecount;

            // Array.Resize allocates an array of exactly messagecount elements (or a new one if
            // the field is null) and copies over any existing entries, so each array has a slot
            // for every record before the loop writes by index.
            Array.Resize(ref GameObject.Find("Main Library").GetComponent<TheLibrary>().logid, messagecount);
            Array.Resize(ref GameObject.Find("Main Library").GetComponent<TheLibrary>().datetime, messagecount);
            Array.Resize(ref GameObject.Find("Main Library").GetComponent<TheLibrary>().turn, messagecount);
            Array.Resize(ref GameObject.Find("Main Library").GetComponent<TheLibrary>().playercontrol, messagecount);
            Array.Resize(ref GameObject.Find("Main Library").GetComponent<TheLibrary>().statselected, messagecount);
            Array.Resize(ref GameObject.Find("Main Library").GetComponent<TheLibrary>().p1cn, messagecount);
            Array.Resize(ref GameObject.Find("Main Library").GetComponent<TheLibrary>().p1cs, messagecount);
            Array.Resize(ref GameObject.Find("Main Library").GetComponent<TheLibrary>().p2cn, messagecount);
            Array.Resize(ref GameObject.Find("Main Library").GetComponent<TheLibrary>().p2cs, messagecount);
            Array.Resize(ref GameObject.Find("Main Library").GetComponent<TheLibrary>().winner, messagecount);
            // Every field is read with GetDataValue and kept as a string, matching the strings
            // stored by battleConnect.
            for (int i = 0; i < messagecount; i++)
            {
                GameObject.Find("Main Library").GetComponent<TheLibrary>().logid[i] = GetDataValue(messagesDetails[i], "logid:");
                GameObject.Find("Main Library").GetComponent<TheLibrary>().datetime[i] = GetDataValue(messagesDetails[i], "datetime:");
                GameObject.Find("Main Library").GetComponent<TheLibrary>().turn[i] = GetDataValue(messagesDetails[i], "turn:");
                GameObject.Find("Main Library").GetComponent<TheLibrary>().playercontrol[i] = GetDataValue(messagesDetails[i], "playercontrol:");
                GameObject.Find("Main Library").GetComponent<TheLibrary>().statselected[i] = GetDataValue(messagesDetails[i], "statselected:");
                GameObject.Find("Main Library").GetComponent<TheLibrary>().p1cn[i] = GetDataValue(messagesDetails[i], "p1cn:");
                GameObject.Find("Main Library").GetComponent<TheLibrary>().p1cs[i] = GetDataValue(messagesDetails[i], "p1cs:");
                GameObject.Find("Main Library").GetComponent<TheLibrary>().p2cn[i] = GetDataValue(messagesDetails[i], "p2cn:");
                GameObject.Find("Main Library").GetComponent<TheLibrary>().p2cs[i] = GetDataValue(messagesDetails[i], "p2cs:");
                GameObject.Find("Main Library").GetComponent<TheLibrary>().winner[i] = GetDataValue(messagesDetails[i], "winner:");
            }


            // matchtypename was set in battleConnect, which started this coroutine only after
            // setting it. A type not in MatchTypes skips all the steps below and returns to the
            // title screen.
            if (MatchTypes.Contains(matchtypename))
            {
                // This needs at least one log record with a numeric winner field; with zero
                // records winner[0] is out of range, and a non-numeric value makes int.Parse
                // throw.
                GameObject.Find("Main Library").GetComponent<TheLibrary>().selectWinner = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().winner[0]);
                // The index of the last log record. With 4 records, currenTurn is 3.
                GameObject.Find("Main Library").GetComponent<TheLibrary>().currenTurn = messagecount - 1;

                // All four ranked variants share one scene, so for example "battleranked6_10"
                // loads "battleranked". The name matters only for the scene choice, as the raw
                // matchtype stays in TheLibrary.strings.
                if (matchtypename == "battleranked0" ||
                    matchtypename == "battlerankedX" ||
                    matchtypename == "battleranked1_5" ||
                    matchtypename == "battleranked6_10")
                {
                    matchtypename = "battleranked";
                }
                // AI matches reuse the unranked battle scene.
                if (matchtypename == "battleaimatch")
                    matchtypename = "battleunranked";
                // By this point the name can only be "battleunranked" or "battleranked", since the
                // check above let only the six names in MatchTypes through.
                SceneManager.LoadScene(matchtypename);
            }
            else
            {
                SceneManager.LoadScene("Titlescreen");
            }

        }

    }

    /// <summary>
    /// Returns the text that follows the first occurrence of index in data, up to the next '|' or
    /// the end of data. Example: for data "matchid:42|matchtype:ranked0|..." and index
    /// "matchtype:", the key starts at 11, the value at 11 + 10 = 21, and the result is "ranked0".
    /// Because the first occurrence wins, a key that also appears inside an earlier field's key or
    /// value would be matched there instead.
    /// </summary>
    private string GetDataValue(string data, string index)
    {
        // If index is absent, IndexOf returns -1 and the cut starts at index.Length - 1, so no
        // exception is thrown as long as data is at least that long; the value then starts at that
        // position.
        string value = data.Substring(data.IndexOf(index) + index.Length);
        // The last field of a record has no trailing '|', so in that case the value runs to the
        // end of data.
        if (value.Contains("|"))
        {
            value = value.Remove(value.IndexOf("|"));
        }
        return value;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
