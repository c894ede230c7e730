// Stands in for the Facebook sign-in service: Login signs the player in at once, with a locally made user id.
using System;
using Facebook.Unity;

public class FbService
{
    public static readonly FbService instance = new FbService();

    public event Action LoginSuccessEvent;

    public void Login(string[] permissions)
    {
        AccessToken.CurrentAccessToken = new AccessToken {UserId = Guid.NewGuid().ToString("N")};
        FB.IsLoggedIn = true;
        UnityEngine.Debug.Log("Facebook: logged in with " + string.Join(", ", permissions));
        LoginSuccessEvent?.Invoke();
    }
}
