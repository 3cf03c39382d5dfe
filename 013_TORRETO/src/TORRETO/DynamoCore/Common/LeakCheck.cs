/*
 * Holds one leak-check measurement (id, name, date, start and end pressure) as an immutable
 * record, plus a shared placeholder instance and the percent pressure drop between the two
 * readings. Ordering compares id, then name by ordinal string comparison, and passes any tie on
 * both to LeakCheck.CompareRest or CompareRestWith. Equality checks all five fields in declaration
 * order and stops at the first mismatch. The hash mixes the fields from end pressure back to id,
 * so records that are equal by value hash alike.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Common;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class LeakCheck
{
  /// <summary>
  /// Placeholder record with id 0, the earliest DateTime and negative pressures, so no real reading
  /// is mistaken for it.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  public static LeakCheckResult defaultLeakCheck  { get; } =
    new LeakCheckResult(0, "defaultLeakCheck", DateTime.MinValue, -1.0, -1.0);

  [Serializable]
  [AutoOpen]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class LeakCheckResult : IEquatable<LeakCheckResult>, IStructuralEquatable, IComparable<LeakCheckResult>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _id;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string _name;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTime _date;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly double _startPressure;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly double _endPressure;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Id => _id;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string name => _name;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTime date => _date;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public double startPressure => _startPressure;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public double endPressure => _endPressure;

    /// <summary>
    /// Stores every value exactly as given; nothing is validated, so a null name or a zero start
    /// pressure is accepted.
    /// </summary>
    public LeakCheckResult(int id, string name, DateTime date, double startPressure, double endPressure)
    {
      _id = id;
      _name = name;
      _date = date;
      _startPressure = startPressure;
      _endPressure = endPressure;
    }

    public override string ToString()
    {
      // Formats the record with FSharp.Core's %+A structured printing.
      return ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<LeakCheckResult, string>, Unit, string, string, LeakCheckResult>("%+A")).Invoke(this);
    }

    public int CompareTo(LeakCheckResult obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num1;
          var genericComparer = LanguagePrimitives.GenericComparer;
          var num2 = _id;
          var num3 = obj._id;
          // Subtracting two 0/1 flags gives -1, 0 or 1 without subtracting the ids themselves, so
          // extreme ids such as int.MinValue against int.MaxValue cannot overflow.
          num1 = (num2 > num3 ? 1 : 0) - (num2 < num3 ? 1 : 0);
          int num4;
          if (num1 != 0)
            num4 = num1;
          else
          {
            genericComparer = LanguagePrimitives.GenericComparer;
            // Ordinal comparison orders names by character code, not by culture rules; a null name
            // sorts before any non-null name.
            num2 = string.CompareOrdinal(_name, obj._name);
            if (num2 != 0)
              num4 = num2;
            else
              num4 = LeakCheck.CompareRest(this, obj, null);
          }

          return num4;
        }

        // A null argument sorts before any instance.
        return 1;
      }

      return obj != null ? -1 : 0;
    }

    public int CompareTo(object obj)
    {
      // Any argument that is not a LeakCheckResult makes this cast throw InvalidCastException; a
      // null argument takes the null branch and yields 1.
      return CompareTo((LeakCheckResult)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
      var leakCheck = (LeakCheckResult)obj;
      if (this != null)
      {
        if ((LeakCheckResult)obj != null)
        {
          int num1;
          var num2 = _id;
          var num3 = leakCheck._id;
          num1 = (num2 > num3 ? 1 : 0) - (num2 < num3 ? 1 : 0);
          if (num1 != 0)
            return num1;
          num2 = string.CompareOrdinal(_name, leakCheck._name);
          if (num2 != 0)
            return num2;
          // Only this path passes the caller's comparer on for the remaining fields.
          return LeakCheck.CompareRestWith(comp, this, leakCheck, null);
        }

        return 1;
      }

      return (LeakCheckResult)obj != null ? -1 : 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        var num = 0;
        var hashWithComparerIntrinsic = LanguagePrimitives.HashCompare
          .GenericHashWithComparerIntrinsic(comp, _endPressure);
        var num1 = -1640531527;
        // Each step folds the running hash with shifts and adds a fixed constant; the field order
        // matters, so reordering these steps changes every hash.
        num = num1 + (hashWithComparerIntrinsic + ((num << 6) + (num >> 2)));
        hashWithComparerIntrinsic = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _startPressure);
        num1 = -1640531527;
        num = num1 + (hashWithComparerIntrinsic + ((num << 6) + (num >> 2)));
        hashWithComparerIntrinsic = LanguagePrimitives.HashCompare
          .GenericHashWithComparerIntrinsic(comp, _date);
        num1 = -1640531527;
        num = num1 + (hashWithComparerIntrinsic + ((num << 6) + (num >> 2)));
        // The name's own string hash is used and the comparer is ignored here; a null name counts
        // as 0.
        hashWithComparerIntrinsic = _name == null ? 0 : _name.GetHashCode();
        num1 = -1640531527;
        num = num1 + (hashWithComparerIntrinsic + ((num << 6) + (num >> 2)));
        // The id goes in as its raw value instead of through the comparer.
        hashWithComparerIntrinsic = _id + ((num << 6) + (num >> 2));
        num1 = -1640531527;
        num = num1 + hashWithComparerIntrinsic;
        return num;
      }

      return 0;
    }

    public override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj is LeakCheckResult leakCheck)
        {
          if (_id == leakCheck._id)
          {
            if (string.Equals(_name, leakCheck._name))
            {
              if (DateTime.Equals(_date, leakCheck._date))
              {
                // Plain == is used here, so a NaN pressure makes two otherwise identical records
                // unequal through this overload.
                if (_startPressure == leakCheck._startPressure)
                  return _endPressure == leakCheck._endPressure;
                return false;
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      return obj == null;
    }

    /// <summary>
    /// Drop as a percentage of the start reading, for example start 100 and end 95 give (100 - 95)
    /// / 100 * 100 = 5. A start of 0 divides by zero and yields an infinity or NaN, not an
    /// exception.
    /// </summary>
    public double GetPercentChange => (_startPressure - _endPressure) / _startPressure * 100.0;

    public bool Equals(LeakCheckResult obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (_id == obj._id)
          {
            if (string.Equals(_name, obj._name))
            {
              if (DateTime.Equals(_date, obj._date))
              {
                double num1 = _startPressure;
                var num2 = obj._startPressure;
                bool flag;
                // num1 != num1 is true only for NaN, so two NaN start pressures count as equal
                // here, unlike in the comparer overload.
                if (num1 == num2)
                  flag = true;
                else if (num1 != num1)
                  flag = num2 != num2;
                else
                  flag = false;

                if (flag)
                {
                  num1 = _endPressure;
                  num2 = obj._endPressure;
                  if (num1 == num2)
                    return true;
                  // The same NaN rule holds for the end pressure.
                  if (num1 != num1)
                    return num2 != num2;
                  return false;
                }

                return false;
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      return obj == null;
    }

    public override bool Equals(object obj)
    {
      // Null or any other type gives false before the typed Equals runs.
      return obj is LeakCheckResult leakCheck && Equals(leakCheck);
    }
  }
}
