namespace TORRETO.Dynamo.ClientManagement
{
  /// <summary>
  /// Written for the build: the case numbers (Tag) of unions of 016 and 015 that 017 switches on,
  /// which those C# unions give without a nested Tags class. The numbers are the ones their Is…
  /// properties test.
  /// </summary>
  internal static class Tags
  {
    /// <summary>016 ConductivityTypes.ConductivityMsg.</summary>
    internal static class ConductivityMsg
    {
      internal const int SettingInstrumentParameters = 0;
      internal const int CollectingConductivity = 1;
      internal const int GotConductivity = 2;
      internal const int FinishedConductivity = 3;
    }

    /// <summary>016 PlateMeasurementTypes.PlateDlsError.</summary>
    internal static class PlateDlsError
    {
      internal const int Cancelled = 0;
      internal const int StateSetError = 1;
      internal const int DoorOpen = 2;
      internal const int LockoutFailed = 3;
      internal const int AutoAttenuationFailedError = 4;
      internal const int MoveToWellFailed = 5;
      internal const int StageMovedDuringCollection = 6;
      internal const int LowN2Temperature = 7;
      internal const int StateChangedError = 8;
      internal const int WorkflowError = 9;
    }

    /// <summary>015 ExperimentSavingActor.ExperimentSavingActorResponseMsg.</summary>
    internal static class ExperimentSavingActorResponseMsg
    {
      internal const int SavingExperimentInfoDone = 0;
      internal const int SavingMeasurementDone = 1;
      internal const int StoppingDueToError = 2;
      internal const int DoneSaving = 3;
      internal const int CancelSaving = 4;
    }
  }
}
