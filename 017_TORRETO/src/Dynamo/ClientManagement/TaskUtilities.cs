/*
 * Hands an existing task to Task.Run, whose result completes with it, and exposes a named NLog
 * logger.
 */
using NLog;
using System.Threading.Tasks;

namespace TORRETO.Dynamo.ClientManagement 
{
  public static partial class TaskUtilities {

    public static Task executeTaskInDifferentThread(Task taskToRun) =>
      Task.Run(() => taskToRun);

    public static Logger logger { get; } = LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.TaskUtilities");
  }
}
