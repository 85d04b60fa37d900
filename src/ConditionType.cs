/// <summary>
/// How the day-based and launch-count rules combine.
/// </summary>
public enum ConditionType
{
    AND,
    OR
};
