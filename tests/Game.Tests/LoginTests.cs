using UnityEngine;
using Xunit;

public class LoginTests : GameTest
{
	[Fact]
	public void VersionCheckLeadsToTheLoginScreen()
	{
		string screen = Do("show");
		Assert.Contains("scene: Titlescreen", screen);
		Assert.DoesNotContain("[Canvas_Maintenance]", screen);
		Assert.DoesNotContain("[Canvas_Wrong_Version]", screen);
	}

	[Fact]
	public void MaintenanceShowsItsEtaAndMessage()
	{
		// The version data is changed before Restart, so the start-up check reads it.
		server.State.Version.Maintenance = 1;
		server.State.Version.Eta = "14:00 UTC";
		server.State.Version.Message = "Server upgrade";
		Restart();
		string screen = Do("show");
		Assert.Contains("[Canvas_Maintenance]", screen);
		Assert.Contains("14:00 UTC", screen);
		Assert.Contains("Server upgrade", screen);
	}

	[Fact]
	public void WrongVersionShowsTheUpdateCanvasWhoseButtonOpensTheStore()
	{
		server.State.Version.Accepted = "2.0";
		Restart();
		Assert.Contains("A new patch is available", Do("show"));
		Do("call Login UpdateGame");
		// The host records opened URLs instead of opening them.
		Assert.Contains(Engine.OpenedUrls, url => url.Contains("store"));
	}

	[Theory]
	[InlineData("", "roar123", "Email Field Empty")]
	[InlineData("rex@example.com", "", "Password Field Empty")]
	[InlineData("nobody@example.com", "roar123", "Email not registered.")]
	[InlineData("rex@example.com", "wrong", "Login Unsuccessful, Please Try Again.")]
	public void RefusedLoginShowsItsMessage(string email, string password, string message)
	{
		string screen = LogIn(email, password);
		Assert.Contains("scene: Titlescreen", screen);
		Assert.Contains(message, screen);
	}

	[Fact]
	public void LoginReachesMainWithTheAccountsCoinsAndRemembersTheCredentials()
	{
		string screen = LogIn("rex@example.com", "roar123");
		Assert.Contains("scene: Main", screen);
		Assert.Contains("CoinsText: 25000", screen);
		Assert.Contains("GemsText: 300", screen);
		Restart();
		screen = Do("show");
		Assert.Contains("Email (input): rex@example.com", screen);
		Assert.Contains("Password (input): roar123", screen);
	}

	[Fact]
	public void WithRememberSwitchedOffTheNextStartShowsNoCredentials()
	{
		// Remember starts on, so one click switches it off before the login.
		Do("click Remember");
		Assert.Contains("scene: Main", LogIn("rex@example.com", "roar123"));
		Restart();
		string screen = Do("show");
		Assert.DoesNotContain("rex@example.com", screen);
		Assert.DoesNotContain("roar123", screen);
	}

	[Fact]
	public void ServerDownShowsTheServerError()
	{
		// With the server stopped, the login request fails and the client shows its server error.
		server.Stop();
		Assert.Contains("Server Error, Please Try Again.", LogIn("rex@example.com", "roar123"));
	}

	[Theory]
	[InlineData("rex@example.com", "Password reset sent - may take a few mins")]
	[InlineData("nobody@example.com", "Email not found!")]
	public void ForgotPasswordAnswersByEmail(string email, string answer)
	{
		Do("call Login Forgot");
		Do("type EmailForgot " + email);
		Assert.Contains(answer, Do("call Login Forgot_Button"));
	}
}
