/// <summary>
/// Holds string constants for twelve leaderboards and six achievements, one constant per name. Each
/// one is a const, so the compiler copies its value into every caller. A changed value therefore
/// takes effect in a caller only after that caller is rebuilt. The class is static and keeps no
/// state, so nothing has to be set up before it is used.
/// </summary>
public static class GPcs
{
    public const string leaderboard_tower = "YOUR_LEADERBOARD_TOWER_ID";

    public const string achievement_1 = "YOUR_ACHIEVEMENT_1_ID";

    public const string achievement_2 = "YOUR_ACHIEVEMENT_2_ID";

    public const string achievement_3 = "YOUR_ACHIEVEMENT_3_ID";

    public const string achievement_4 = "YOUR_ACHIEVEMENT_4_ID";

    public const string achievement_5 = "YOUR_ACHIEVEMENT_5_ID";

    public const string achievement_6 = "YOUR_ACHIEVEMENT_6_ID";

    public const string leaderboard_bridge = "YOUR_LEADERBOARD_BRIDGE_ID";

    public const string leaderboard_moon = "YOUR_LEADERBOARD_MOON_ID";

    public const string leaderboard_level = "YOUR_LEADERBOARD_LEVEL_ID";

    public const string leaderboard_island = "YOUR_LEADERBOARD_ISLAND_ID";

    public const string leaderboard_training_ground = "YOUR_LEADERBOARD_TRAINING_GROUND_ID";

    public const string leaderboard_mars = "YOUR_LEADERBOARD_MARS_ID";

    public const string leaderboard_desert = "YOUR_LEADERBOARD_DESERT_ID";

    public const string leaderboard_lava = "YOUR_LEADERBOARD_LAVA_ID";

    public const string leaderboard_iceberg = "YOUR_LEADERBOARD_ICEBERG_ID";

    public const string leaderboard_best_pilots = "YOUR_LEADERBOARD_BEST_PILOTS_ID";

    public const string leaderboard_mountain = "YOUR_LEADERBOARD_MOUNTAIN_ID";
}
