namespace InternalInterface
{

/// <summary>
/// State of a job being executed by the web service.
/// </summary>

// For web service calls

public enum PhaseState
{
/// <summary>
/// Only two phases, numbered 0 and 1.
/// </summary>
One = 0,
Two
}
}
