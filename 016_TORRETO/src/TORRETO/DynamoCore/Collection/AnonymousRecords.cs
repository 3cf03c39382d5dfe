using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Written new: the F# anonymous records ({| a: ..; b: .. |}) that the files read
    /// under their compiled names (et, wk, wl, wj, ags, Pair) and no file declares. Fields are in
    /// the alphabetical order of the F# record; equality, hash and ordering are structural over
    /// the fields in that order.
    /// </summary>
    [Serializable]
    public abstract class AnonymousRecord : IStructuralEquatable, IStructuralComparable, IComparable
    {
        protected abstract object[] Fields { get; }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj == null || obj.GetType() != GetType())
                return false;
            object[] a = Fields, b = ((AnonymousRecord)obj).Fields;
            for (int i = 0; i < a.Length; i++)
                if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a[i], b[i]))
                    return false;
            return true;
        }

        public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            foreach (object f in Fields)
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, f) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public int CompareTo(object obj, IComparer comp)
        {
            object[] a = Fields, b = ((AnonymousRecord)obj).Fields;
            for (int i = 0; i < a.Length; i++)
            {
                int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a[i], b[i]);
                if (c != 0)
                    return c;
            }
            return 0;
        }

        public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public override string ToString() => "{| " + string.Join("; ", Array.ConvertAll(Fields, f => f?.ToString() ?? "null")) + " |}";
    }

    /// <summary>{| attenuationLevel; laserPower |} (manual attenuation of a plate measurement).</summary>
    [Serializable]
    public sealed class et<a, b> : AnonymousRecord
    {
        internal readonly a attenuationLevel;
        internal readonly b laserPower;
        public et(a attenuationLevel, b laserPower) { this.attenuationLevel = attenuationLevel; this.laserPower = laserPower; }
        protected override object[] Fields => new object[] { attenuationLevel, laserPower };
    }

    /// <summary>{| intensity; isAaRunning; update |} (the reading plate auto-leveling acts on).</summary>
    [Serializable]
    public sealed class wl<a, b, c> : AnonymousRecord
    {
        internal readonly a intensity;
        internal readonly b isAaRunning;
        internal readonly c update;
        public wl(a intensity, b isAaRunning, c update) { this.intensity = intensity; this.isAaRunning = isAaRunning; this.update = update; }
        protected override object[] Fields => new object[] { intensity, isAaRunning, update };
    }

    /// <summary>{| isAaRunning; numReadings; update |} (the state of the auto-leveling level check).</summary>
    [Serializable]
    public sealed class wk<a, b, c> : AnonymousRecord
    {
        internal readonly a isAaRunning;
        internal readonly b numReadings;
        internal readonly c update;
        public wk(a isAaRunning, b numReadings, c update) { this.isAaRunning = isAaRunning; this.numReadings = numReadings; this.update = update; }
        protected override object[] Fields => new object[] { isAaRunning, numReadings, update };
    }

    /// <summary>{| attenuator; correlator; ctx; forceRestart; laser; parameters; state; update |}
    /// (the inputs of the DLS auto-attenuation check).</summary>
    [Serializable]
    public sealed class wj<a, b, c, d, e, f, g, h> : AnonymousRecord
    {
        internal readonly a attenuator;
        internal readonly b correlator;
        internal readonly c ctx;
        internal readonly d forceRestart;
        internal readonly e laser;
        internal readonly f parameters;
        internal readonly g state;
        internal readonly h update;
        public wj(a attenuator, b correlator, c ctx, d forceRestart, e laser, f parameters, g state, h update)
        {
            this.attenuator = attenuator; this.correlator = correlator; this.ctx = ctx; this.forceRestart = forceRestart;
            this.laser = laser; this.parameters = parameters; this.state = state; this.update = update;
        }
        protected override object[] Fields => new object[] { attenuator, correlator, ctx, forceRestart, laser, parameters, state, update };
    }

    /// <summary>{| useAutoLeveling |} (the plate part of the DLS collection parameters).</summary>
    [Serializable]
    public sealed class ags<a> : AnonymousRecord
    {
        internal readonly a useAutoLeveling;
        public ags(a useAutoLeveling) { this.useAutoLeveling = useAutoLeveling; }
        protected override object[] Fields => new object[] { useAutoLeveling };
    }

    /// <summary>{| measId; measNum |} (the measurement a plate measurement's progress is at).</summary>
    [Serializable]
    public sealed class Pair<a, b> : AnonymousRecord
    {
        internal readonly a measId;
        internal readonly b measNum;
        public Pair(a measId, b measNum) { this.measId = measId; this.measNum = measNum; }
        protected override object[] Fields => new object[] { measId, measNum };
    }
}
