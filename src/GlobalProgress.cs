/*
 * Public static fields form one shared, unguarded store of run state that any script reads and
 * writes directly; no method here checks the values or the order of updates.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GlobalProgress
{
    public static bool alreadyPlayed = false;
    public static bool playedTutorial = false;

    public static bool displayLoading = false;

    public static int monstersAlive;
    public static int monstersLimit;
    public static int monstersKilled;
    public static bool levelFinished;
    public static bool loading;
    public static float goldToReceive;
    public static float xpToReceive;
    public static int menuToActivate;
    public static int lastSelectedLevel;
    public static string nextLevelName;
    public static bool levelSelected;
    
    public static int levelsWon = 0;
    public static int bossOrder;
    /// <summary>
    /// Created at type initialization, so it starts empty rather than null.
    /// </summary>
    public static List<int> favoredNextBoss = new List<int>();
}
