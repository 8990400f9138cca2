// Stand-in for the Testin crash-report helper: handled exceptions go to the console instead of the report service.
public static class TestinAgentHelper
{
    public static void LogHandledException(System.Exception e) => System.Console.Error.WriteLine("[TestinAgent] handled: " + e);
}
