// Stand-in for the sign-in and leaderboard service's PlayGameServicesHandler, which is not rebuilt:
// signing in and out only sets a flag here, and the rest prints what was asked.
using System;

public enum SignInEvent { None }

public class PlayGameServicesHandler
{
    public static readonly PlayGameServicesHandler Instance = new PlayGameServicesHandler();

    bool signedIn;

    public bool IsSignedIn() => signedIn;

    public void AuthenticateOrLogin(SignInEvent signInEvent)
    {
        signedIn = true;
        Console.WriteLine("PlayGameServicesHandler: signed in");
    }

    public void Logout()
    {
        signedIn = false;
        Console.WriteLine("PlayGameServicesHandler: signed out");
    }

    public void ShowAcheivements() => Console.WriteLine("PlayGameServicesHandler: ShowAcheivements");
    public void ShowLeaderBoard(string leaderboardId) => Console.WriteLine("PlayGameServicesHandler: ShowLeaderBoard");
}
