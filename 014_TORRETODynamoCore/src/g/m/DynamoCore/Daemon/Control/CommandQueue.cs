/*
 * Holds two shared static values: a prompt's length and a counter.
 */
namespace g.m.DynamoCore.Daemon.Control;

internal static class CommandQueue
{
    /// <summary>
    /// Evaluates to 4: carriage return, line feed, '&gt;' and a space.
    /// </summary>
    internal static readonly int PromptLength = "\r\n> ".Length;
    internal static int Counter = 0;
}
