/// <summary>
/// Fixed game data. The map arrays hold one entry per map, read by Map at the map's id; there are as
/// many maps as the level map has icons.
/// </summary>
public class GameData
{
    #region Maps
    public static int[] sceneID = { 0, 0, 1, 0, 1, 1, 0, 1, 0, 1 };
    /// <summary>
    /// 0 sunny, 1 cloudy, 2 night (the car's lights come on).
    /// </summary>
    public static int[] weather = { 0, 1, 0, 2, 1, 2, 0, 2, 1, 2 };
    /// <summary>
    /// Map.RoadType values.
    /// </summary>
    public static int[] roadType = { 0, 1, 0, 1, 0, 1, 0, 1, 0, 1 };
    /// <summary>
    /// Map.GameType values: 0 cards, 1 distance, 2 overtakes.
    /// </summary>
    public static int[] gameType = { 1, 2, 0, 1, 2, 0, 1, 2, 0, 2 };
    public static int[] passTimes = { 60, 60, 60, 70, 70, 70, 80, 80, 80, 90 };
    public static int[] yellowCard = { 0, 0, 2, 0, 0, 3, 0, 0, 4, 0 };
    public static int[] greenCard = { 0, 0, 1, 0, 0, 2, 0, 0, 3, 0 };
    public static int[] blueCard = { 0, 0, 1, 0, 0, 2, 0, 0, 3, 0 };
    /// <summary>
    /// Metres to drive on a distance map.
    /// </summary>
    public static float[] distance = { 800, 0, 0, 1200, 0, 0, 1600, 0, 0, 0 };
    /// <summary>
    /// Cars to overtake on an overtake map.
    /// </summary>
    public static int[] missNum = { 0, 5, 0, 0, 8, 0, 0, 10, 0, 12 };
    public static int[] aiNum = { 4, 6, 5, 6, 8, 6, 8, 10, 8, 12 };
    public static int[] award = { 100, 150, 200, 250, 300, 350, 400, 450, 500, 600 };
    #endregion

    #region Cars
    /// <summary>
    /// One entry per car prefab. Speeds in km/h, Acc and Brake in km/h per second, Fuel in seconds of
    /// boost.
    /// </summary>
    public static float[] carMaxSpeed = { 120 };
    public static float[] carBrake = { 60 };
    public static float[] carAcc = { 25 };
    public static float[] carFuel = { 5 };
    #endregion

    /// <summary>
    /// Coins that a watched free-coins video gives.
    /// </summary>
    public static int freeCoins = 200;
}
