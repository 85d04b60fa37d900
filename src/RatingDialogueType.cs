/// <summary>
/// What made the rating dialogue show: hours since the day-based start, the launch count, or a game
/// event.
/// </summary>
public enum RatingDialogueType
{
    None,
    DayBased,
    LaunchCountBased,
    EventBaseds
};
