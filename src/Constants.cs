public static class Constants
{
    public static bool Dust;

    public static bool Dog1;

    public static bool Dog2;

    public static bool Dog3;

    public static bool Dog4;

    public static bool Dog5;

    public static bool Dog6;

    public static bool isGameOver;

    public static bool isLevelComplete;

    /// <summary>
    /// Counts every finisher, dogs and player alike; it picks which podium spot the next dog takes.
    /// Never reset here.
    /// </summary>
    public static int DogCrossCounter = 0;

    public static int PlayerPosition = 0;

    public static int CameraValue = 0;
}
