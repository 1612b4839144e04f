using UnityEngine;

/// <summary>
/// Signs in to the platform's game services and reports achievements through Social; the count
/// passed in is reported as the achievement's progress.
/// </summary>
public class PlayServicesHandler : MonoBehaviour
{
    public void SignInToServices()
    {
        Social.localUser.Authenticate((bool success) => CommonMethods.Log("Sign in: " + success));
    }

    public void incrementAchievement(string id, int count)
    {
        Social.ReportProgress(id, count, (bool success) => CommonMethods.Log("Achievement " + id + ": " + success));
    }

    public void displayAchievement()
    {
        Social.ShowAchievementsUI();
    }

    public bool isSignedIn()
    {
        return Social.localUser.authenticated;
    }
}
