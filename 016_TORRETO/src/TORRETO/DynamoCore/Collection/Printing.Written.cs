// Written for the build: the text of the types whose ToString printed themselves with F#'s "%+A" but
// lack the F# metadata (union/record attributes) that "%+A" reads, so "%+A" fell back to ToString
// and recursed until the stack overflowed. Their ToString now calls show, which prints the same
// shape from the fields: "Case" or "Type { field = value; ... }".
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;

namespace TORRETO.DynamoCore.Collection
{
    internal static class Printing
    {
        [ThreadStatic] private static int depth;

        internal static string show(object o)
        {
            if (depth > 4) return name(o.GetType());
            depth++;
            try
            {
                var fields = fieldsOf(o.GetType());
                if (fields.Length == 0) return name(o);
                var sb = new StringBuilder(name(o.GetType())).Append(" { ");
                for (int i = 0; i < fields.Length; i++)
                {
                    if (i > 0) sb.Append("; ");
                    sb.Append(fieldName(fields[i])).Append(" = ").Append(value(fields[i].GetValue(o)));
                }
                return sb.Append(" }").ToString();
            }
            finally { depth--; }
        }

        private static string value(object v)
        {
            switch (v)
            {
                case null: return "null";
                case string s: return "\"" + s + "\"";
                case IEnumerable e when !(v is IStructuralEquatable && v.GetType().Namespace == "Microsoft.FSharp.Core"):
                    var items = e.Cast<object>().Take(11).Select(value).ToList();
                    return "[" + string.Join("; ", items.Take(10)) + (items.Count > 10 ? "; ..." : "") + "]";
                default: return v.ToString();
            }
        }

        private static FieldInfo[] fieldsOf(Type t)
        {
            var result = new System.Collections.Generic.List<FieldInfo>();
            for (var c = t; c != null && c != typeof(object); c = c.BaseType)
                result.InsertRange(0, c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => f.Name != "_tag"));
            return result.ToArray();
        }

        private static string fieldName(FieldInfo f)
        {
            var n = f.Name;
            if (n.StartsWith("<") && n.Contains(">k__BackingField")) n = n.Substring(1, n.IndexOf('>') - 1);
            return n.TrimStart('_');
        }

        private static string name(object o)
        {
            // A case without fields is a shared instance held by a static property of its type.
            foreach (var p in o.GetType().GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (p.PropertyType.IsAssignableFrom(o.GetType()) && p.GetIndexParameters().Length == 0 && !p.PropertyType.ContainsGenericParameters)
                {
                    object v;
                    try { v = p.GetValue(null); } catch { continue; }
                    if (ReferenceEquals(v, o)) return p.Name;
                }
            return name(o.GetType());
        }

        private static string name(Type t)
        {
            var n = t.Name;
            int tick = n.IndexOf('`');
            if (tick >= 0) n = n.Substring(0, tick);
            return n.TrimStart('_');
        }
    }
}
