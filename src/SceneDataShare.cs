/// <summary>
/// Values handed from one scene to the next. Login sets the e-mail that LoggingIn sends for the
/// account data, and LoggingIn sets the user id that every later request sends as "ID".
/// </summary>
public static class SceneDataShare
{
	public static string userDataEmail;
	public static string userID;
}
