/*
 * Runs a Unity title screen: on start it posts the app version to a server and, from the reply,
 * shows a maintenance canvas, shows an update-required canvas, or hides maintenance and prefills
 * the login fields from saved data. Update copies the two input fields into private strings each
 * frame, moves focus on Tab and submits on Return. LoginButton checks the fields and posts them;
 * on a successful reply the stored credentials are saved or cleared and the LoggingIn scene loads,
 * otherwise a message appears on the response canvas. The forgot-password request reports its
 * result in the input's placeholder. Canvases are found by name and shown or hidden by toggling
 * Canvas.enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class Login : MonoBehaviour
{
    public GameObject email;
    public GameObject emailforgot;
    public GameObject password;
    /// <summary>
    /// Load writes saved values into the InputFields on these two objects, while Update and Tab
    /// navigation read from email and password.
    /// </summary>
    public GameObject emailtext;
    public GameObject passwordtext;
    public Toggle remember;

    /// <summary>
    /// Email and Password are overwritten from the input fields at the end of every Update;
    /// LoginButton, Save and ClearSave read these copies.
    /// </summary>
    private string Email;
    private string Password;
    private string form;
    private string message;
    private string EmailForgot;
    /// <summary>
    /// Holds the version reply split on ';'; only element 0 is parsed, as '|'-separated key:value
    /// pairs.
    /// </summary>
    private string[] playerDetails;

    void Start()
    {
        CheckVersion();
    }
    void CheckVersion()
    {
        WWWForm form = new WWWForm();

        form.AddField("version", Application.version);
        string url = "https://renvoria.example/unityttdinocheckversion.php";
        WWW w = new WWW(url, form);
        StartCoroutine(versionchecked(w));
    }
    /// <summary>
    /// A maintenance value of 1 takes priority over a wrong version; only the remaining case calls
    /// Load. When the request reports an error, no canvas changes and the fields are not prefilled.
    /// </summary>
    IEnumerator versionchecked(WWW w)
    {
        yield return w;
        if (w.error == null)
        {
            playerDetails = w.text.Split(';');
            double maintenance = double.Parse(GetDataValue(playerDetails[0], "maintenance:"));
            string eta = GetDataValue(playerDetails[0], "eta:");
            string messageserver = GetDataValue(playerDetails[0], "message:");
            string version = GetDataValue(playerDetails[0], "version:");
            if (maintenance == 1)
            {
                GameObject maintenancecanvas = GameObject.Find("Canvas_Maintenance");
                Text[] texts = maintenancecanvas.GetComponentsInChildren<Text>();
                // Indexes follow the order of Text components under the maintenance canvas; index
                // 0 keeps its own text and 1 and 2 receive the ETA and the server message.
                texts[1].text = eta;
                texts[2].text = messageserver;
                Canvas maintenanceCanvas = maintenancecanvas.GetComponent<Canvas>();
                maintenanceCanvas.enabled = true;
            }
            else if (version == "wrong")
            {
                GameObject wrongVersioncanvas = GameObject.Find("Canvas_Wrong_Version");
                Text text = wrongVersioncanvas.GetComponentInChildren<Text>();
                text.text = "A new patch is available, an update is required to continue playing.";
                Canvas wrongVersionCanvas = wrongVersioncanvas.GetComponent<Canvas>();
                wrongVersionCanvas.enabled = true;
            }
            else
            {
                // The else branch hides the maintenance canvas explicitly, then restores
                // remembered credentials into the fields.
                GameObject maintenancecanvas = GameObject.Find("Canvas_Maintenance");
                Canvas maintenanceCanvas = maintenancecanvas.GetComponent<Canvas>();
                maintenanceCanvas.enabled = false;
                Load();
            }
        }
    }
    public void UpdateGame()
    {
        
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Qualetro.DinoTrumps");
    }
    /// <summary>
    /// Each empty field appends its own line to message and rewrites the response text, so with
    /// both empty the canvas shows both lines; the request is sent only when both flags are set.
    /// </summary>
    public void LoginButton()
    {
        message = string.Empty;
        bool E = false, P = false;

        if (Email != string.Empty)
        {
            E = true;
        }
        else
        {
            message += "Email Field Empty \n";
            GameObject titlescreencanvas = GameObject.Find("Canvas_Title_Response");
            Text text = titlescreencanvas.GetComponentInChildren<Text>();
            text.text = message;
            Canvas titlescreenCanvas = titlescreencanvas.GetComponent<Canvas>();
            titlescreenCanvas.enabled = true;
        }
        if (Password != string.Empty)
        {
            P = true;
        }
        else
        {
            message += "Password Field Empty \n";
            GameObject titlescreencanvas = GameObject.Find("Canvas_Title_Response");
            Text text = titlescreencanvas.GetComponentInChildren<Text>();
            text.text = message;
            Canvas titlescreenCanvas = titlescreencanvas.GetComponent<Canvas>();
            titlescreenCanvas.enabled = true;
        }

        if (E && P)
        {
            WWWForm form = new WWWForm();

            form.AddField("Email", Email);
            form.AddField("Password", Password);

            string url = "https://renvoria.example/unityttdinologin.php";
            WWW w = new WWW(url, form);
            StartCoroutine(login(w)); //IEnumerator calls automatic when the answer of php is generated

        }
    }

    /// <summary>
    /// The reply is compared as an exact string, so any other text, including a reworded success,
    /// falls into the failure branch.
    /// </summary>
    IEnumerator login(WWW w)
    {
        yield return w; //waiting for the php answer

        if (w.error == null)
        {
            
            if (w.text == "login-is-SuccessFul")
            {
                // Both Save and ClearSave end by loading the LoggingIn scene, so the toggle only
                // decides what is kept for the next launch.
                if (remember.isOn)
                    Save();
                else
                    ClearSave();

            }
            else
            {
                // Only this exact reply gets its own message; every other non-success reply shows
                // the generic retry text.
                if(w.text== "Email not registered")
                {
                    message = "Email not registered.";
                }
                else
                {
                    message = "Login Unsuccessful, Please Try Again.";
                }
                GameObject titlescreencanvas = GameObject.Find("Canvas_Title_Response");
                Text text = titlescreencanvas.GetComponentInChildren<Text>();
                text.text = message;
                Canvas titlescreenCanvas = titlescreencanvas.GetComponent<Canvas>();
                titlescreenCanvas.enabled = true;
            }
        }
        else
        {
            // Reached when the request itself reports an error, as opposed to a reply rejecting
            // the credentials.
            message = "Server Error, Please Try Again.";
            GameObject titlescreencanvas = GameObject.Find("Canvas_Title_Response");
            Text text = titlescreencanvas.GetComponentInChildren<Text>();
            text.text = message;
            Canvas titlescreenCanvas = titlescreencanvas.GetComponent<Canvas>();
            titlescreenCanvas.enabled = true;
        }
    }

    /// <summary>
    /// Email and Password are refreshed only after the Return check, so that check and LoginButton
    /// see the field text as of the previous frame.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Tab))
        {

            if (email.GetComponent<InputField>().isFocused)
            {
                password.GetComponent<InputField>().Select();
            }
            if (password.GetComponent<InputField>().isFocused)
            {
                email.GetComponent<InputField>().Select();
            }

        }
        if (Input.GetKeyDown(KeyCode.Return) && Email != string.Empty && Password != string.Empty)
        {
            LoginButton();
        }

        Email = email.GetComponent<InputField>().text;
        Password = password.GetComponent<InputField>().text;

    }
    /// <summary>
    /// Each call flips the registration canvas between shown and hidden.
    /// </summary>
    public void Registration()
    {
        GameObject canvasRegister = GameObject.Find("Canvas_Register");
        Canvas registerCanvas = canvasRegister.GetComponent<Canvas>();
        if (registerCanvas.enabled == true)
        {
            registerCanvas.enabled = false;
        }
        else
        {
            registerCanvas.enabled = true;
        }
    }
    /// <summary>
    /// Flips the forgot-password canvas the same way Registration flips its canvas.
    /// </summary>
    public void Forgot()
    {
        GameObject canvasForgot = GameObject.Find("Canvas_Forgot_Password");
        Canvas forgotCanvas = canvasForgot.GetComponent<Canvas>();
        if (forgotCanvas.enabled == true)
        {
            forgotCanvas.enabled = false;
        }
        else
        {
            forgotCanvas.enabled = true;
        }
    }
    public void Close_TitleScreem_Response()
    {
        GameObject titlescreencanvas = GameObject.Find("Canvas_Title_Response");
        Canvas titlescreenCanvas = titlescreencanvas.GetComponent<Canvas>();
        titlescreenCanvas.enabled = false;
    }
    /// <summary>
    /// Truncates playerInfo.dat if present or creates it, then writes the current Email and
    /// Password as PlayerData JSON before passing the email to SceneDataShare and loading
    /// LoggingIn.
    /// </summary>
    private void Save()
    {
        FileStream file;
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
            file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Truncate);
        else
            file = File.Create(Application.persistentDataPath + "/playerInfo.dat");
        PlayerData data = new PlayerData();
        data.email = Email;
        data.password = Password;
        StreamWriter writer = new StreamWriter(file);
        writer.Write(JsonUtility.ToJson(data));
        writer.Close();

        file.Close();
        
        SceneDataShare.userDataEmail = Email;
        SceneManager.LoadScene("LoggingIn");

    }
    /// <summary>
    /// Stores the same two values in PlayerPrefs instead of the file, then hands off to LoggingIn
    /// like Save.
    /// </summary>
    private void WindowsSave()
    {
        PlayerPrefs.SetString("email", Email);
        PlayerPrefs.SetString("password", Password);
        SceneDataShare.userDataEmail = Email;
        SceneManager.LoadScene("LoggingIn");
    }
    /// <summary>
    /// Overwrites the file with empty email and password rather than deleting it, and
    /// PlayerPrefs.DeleteAll removes every PlayerPrefs key, not just the credential ones.
    /// </summary>
    private void ClearSave()
    {
        FileStream file;
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
            file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Truncate);
        else
            file = File.Create(Application.persistentDataPath + "/playerInfo.dat");
        PlayerData data = new PlayerData();
        data.email = string.Empty;
        data.password = string.Empty;
        StreamWriter writer = new StreamWriter(file);
        writer.Write(JsonUtility.ToJson(data));
        writer.Close();
        file.Close();
        PlayerPrefs.DeleteAll();
        // The logged-in email is still passed on even though nothing is remembered.
        SceneDataShare.userDataEmail = Email;
        SceneManager.LoadScene("LoggingIn");

    }

    /// <summary>
    /// The file is read first and PlayerPrefs second, so a stored "email" key overrides the file's
    /// email; the password from PlayerPrefs is used only when the "email" key also exists.
    /// </summary>
    public void Load()
    {

        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            FileStream file = File.OpenRead(Application.persistentDataPath + "/playerInfo.dat");
            StreamReader reader = new StreamReader(file);
            PlayerData data = null;
            try
            {
                data = JsonUtility.FromJson<PlayerData>(reader.ReadToEnd());
            }
            catch (System.ArgumentException)
            {
                // Malformed JSON makes FromJson throw ArgumentException; the fields are then left
                // unchanged instead of being cleared.
                data = null;
            }
            reader.Close();
            file.Close();
            if (data != null)
            {
                emailtext.GetComponent<InputField>().text = data.email;
                passwordtext.GetComponent<InputField>().text = data.password;
            }

        }
        if (PlayerPrefs.HasKey("email"))
        {
            emailtext.GetComponent<InputField>().text = PlayerPrefs.GetString("email");
            if (PlayerPrefs.HasKey("password"))
            {
                passwordtext.GetComponent<InputField>().text = PlayerPrefs.GetString("password");
            }
        }


    }
    /// <summary>
    /// Posts the entered address as UserEmail; the result is handled in forgotsent.
    /// </summary>
    public void Forgot_Button()
    {
        EmailForgot = emailforgot.GetComponent<InputField>().text;
        WWWForm form = new WWWForm();

        form.AddField("UserEmail", EmailForgot);

        string url = "https://renvoria.example/unityttdinoforgot.php";
        WWW w = new WWW(url, form);
        StartCoroutine(forgotsent(w));
    }
    /// <summary>
    /// Any reply other than "sent" is shown as "Email not found!"; a request error reloads the
    /// Titlescreen scene instead of showing a message.
    /// </summary>
    IEnumerator forgotsent(WWW w)
    {
        yield return w;
        if (w.error == null)
        {
            if (w.text == "sent")
            {
                // The field is emptied so the placeholder, which carries the status text, becomes
                // visible.
                emailforgot.GetComponent<InputField>().text = string.Empty;
                emailforgot.GetComponent<InputField>().placeholder.GetComponent<Text>().text = "Password reset sent - may take a few mins";
            }
            else
            { 
                emailforgot.GetComponent<InputField>().text = string.Empty;
                emailforgot.GetComponent<InputField>().placeholder.GetComponent<Text>().text = "Email not found!";
            }
        }
        else
        {

            SceneManager.LoadScene("Titlescreen");
        }
    }
    /// <summary>
    /// Returns the text after the first occurrence of index, cut at the next '|'. Example: for
    /// "maintenance:0|eta:5" and "maintenance:", the substring starts at 12, giving "0|eta:5", and
    /// removing from the '|' leaves "0"; for "eta:" it starts at 18 and returns "5".
    /// </summary>
    string GetDataValue(string data, string index)
    {
        string value = data.Substring(data.IndexOf(index) + index.Length);
        if (value.Contains("|"))
            value = value.Remove(value.IndexOf("|"));
        return value;
    }
}
/// <summary>
/// JsonUtility serializes only public fields of a Serializable class, which is why both values are
/// public fields; Save writes them as {"email":...,"password":...}.
/// </summary>
[System.Serializable]
class PlayerData
{
    public string email;
    public string password;
}
