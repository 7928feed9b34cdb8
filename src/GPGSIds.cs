/// <summary>
/// Holds string constants that the rest of the program can pass wherever a leaderboard or
/// achievement must be named, one constant per level number, split into a leaderboard group and an
/// achievement group. The class is static and has no state or methods, so no call order applies; a
/// caller simply reads a field. Because every field is const, the C# compiler copies its value into
/// each place that reads it. After a value changes here, any separately compiled assembly that
/// reads it must be rebuilt to see the new string.
/// </summary>
public static class GPGSIds {
    /// <summary>
    /// Leaderboard identifiers, keyed by the level number in the field name. Code that picks a
    /// leaderboard from a level number must map that number to the matching field itself, since
    /// nothing here offers a lookup table or method for it.
    /// </summary>
    public const string leaderboard_level_1 = "YOUR_LEADERBOARD_LEVEL_1_ID";
    public const string leaderboard_level_2 = "YOUR_LEADERBOARD_LEVEL_2_ID";
    public const string leaderboard_level_3 = "YOUR_LEADERBOARD_LEVEL_3_ID";
    public const string leaderboard_level_4 = "YOUR_LEADERBOARD_LEVEL_4_ID";
    public const string leaderboard_level_5 = "YOUR_LEADERBOARD_LEVEL_5_ID";
    public const string leaderboard_level_6 = "YOUR_LEADERBOARD_LEVEL_6_ID";
    public const string leaderboard_level_7 = "YOUR_LEADERBOARD_LEVEL_7_ID";
    public const string leaderboard_level_8 = "YOUR_LEADERBOARD_LEVEL_8_ID";
    public const string leaderboard_level_9 = "YOUR_LEADERBOARD_LEVEL_9_ID";
    public const string leaderboard_level_10 = "YOUR_LEADERBOARD_LEVEL_10_ID";
    public const string leaderboard_level_11 = "YOUR_LEADERBOARD_LEVEL_11_ID";
    public const string leaderboard_level_12 = "YOUR_LEADERBOARD_LEVEL_12_ID";
    public const string leaderboard_level_13 = "YOUR_LEADERBOARD_LEVEL_13_ID";
    public const string leaderboard_level_14 = "YOUR_LEADERBOARD_LEVEL_14_ID";
    public const string leaderboard_level_15 = "YOUR_LEADERBOARD_LEVEL_15_ID";
    public const string leaderboard_level_16 = "YOUR_LEADERBOARD_LEVEL_16_ID";
    public const string leaderboard_level_17 = "YOUR_LEADERBOARD_LEVEL_17_ID";
    public const string leaderboard_level_18 = "YOUR_LEADERBOARD_LEVEL_18_ID";
    public const string leaderboard_level_19 = "YOUR_LEADERBOARD_LEVEL_19_ID";
    public const string leaderboard_level_20 = "YOUR_LEADERBOARD_LEVEL_20_ID";
    public const string leaderboard_level_22 = "YOUR_LEADERBOARD_LEVEL_22_ID";
    public const string leaderboard_level_23 = "YOUR_LEADERBOARD_LEVEL_23_ID";
    public const string leaderboard_level_24 = "YOUR_LEADERBOARD_LEVEL_24_ID";
    /// <summary>
    /// Achievement identifiers follow the same per-level naming, covering levels 1 through 24 in
    /// order. A leaderboard field and an achievement field with the same level number hold
    /// different strings, so one group cannot stand in for the other.
    /// </summary>
    public const string achievement_level_1 = "YOUR_ACHIEVEMENT_LEVEL_1_ID";
    public const string achievement_level_2 = "YOUR_ACHIEVEMENT_LEVEL_2_ID";
    public const string achievement_level_3 = "YOUR_ACHIEVEMENT_LEVEL_3_ID";
    public const string achievement_level_4 = "YOUR_ACHIEVEMENT_LEVEL_4_ID";
    public const string achievement_level_5 = "YOUR_ACHIEVEMENT_LEVEL_5_ID";
    public const string achievement_level_6 = "YOUR_ACHIEVEMENT_LEVEL_6_ID";
    public const string achievement_level_7 = "YOUR_ACHIEVEMENT_LEVEL_7_ID";
    public const string achievement_level_8 = "YOUR_ACHIEVEMENT_LEVEL_8_ID";
    public const string achievement_level_9 = "YOUR_ACHIEVEMENT_LEVEL_9_ID";
    public const string achievement_level_10 = "YOUR_ACHIEVEMENT_LEVEL_10_ID";
    public const string achievement_level_11 = "YOUR_ACHIEVEMENT_LEVEL_11_ID";
    public const string achievement_level_12 = "YOUR_ACHIEVEMENT_LEVEL_12_ID";
    public const string achievement_level_13 = "YOUR_ACHIEVEMENT_LEVEL_13_ID";
    public const string achievement_level_14 = "YOUR_ACHIEVEMENT_LEVEL_14_ID";
    public const string achievement_level_15 = "YOUR_ACHIEVEMENT_LEVEL_15_ID";
    public const string achievement_level_16 = "YOUR_ACHIEVEMENT_LEVEL_16_ID";
    public const string achievement_level_17 = "YOUR_ACHIEVEMENT_LEVEL_17_ID";
    public const string achievement_level_18 = "YOUR_ACHIEVEMENT_LEVEL_18_ID";
    public const string achievement_level_19 = "YOUR_ACHIEVEMENT_LEVEL_19_ID";
    public const string achievement_level_20 = "YOUR_ACHIEVEMENT_LEVEL_20_ID";
    public const string achievement_level_21 = "YOUR_ACHIEVEMENT_LEVEL_21_ID";
    public const string achievement_level_22 = "YOUR_ACHIEVEMENT_LEVEL_22_ID";
    public const string achievement_level_23 = "YOUR_ACHIEVEMENT_LEVEL_23_ID";
    public const string achievement_level_24 = "YOUR_ACHIEVEMENT_LEVEL_24_ID";
}
