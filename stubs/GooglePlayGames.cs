// Stand-in for the Google Play Games plug-in: no service is reached, each call prints what it was asked.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();

        public static void Activate() { Debug.Log("play games: activated"); }
        public void SignOut() { Debug.Log("play games: signed out"); }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            Debug.Log("play games: achievement " + achievementID + " +" + steps);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    // GUIManager.cs imports this namespace and uses nothing from it.
    internal class Unused
    {
    }
}
