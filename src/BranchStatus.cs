/// <summary>
/// Result of one Branch step; Call always reports Completed.
/// </summary>
public enum BranchStatus
{
    Completed,
    Failed
}
