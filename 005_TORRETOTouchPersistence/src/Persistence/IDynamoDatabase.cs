/*
 * Bundles a LiteDB client with the experiment info, measurement and image stores into one handle
 * that callers must dispose.
 */
using System;
using LiteDB;

namespace TORRETO.TouchPersistence.Persistence
{
    public static class IDynamoDatabase
    {
        public interface IDatabase : IDisposable
        {
            ILiteDatabase Client { get; }
            ExperimentInfo.IDatabaseExperimentInfo ExperimentInfos { get; }
            Measurement.IDatabaseMeasurement Measurements { get; }
            Image.IDatabaseImage Images { get; }
        }
    }
}
