/*
 * Adapts a LiteDB BsonMapper so that F# option values and discriminated unions can be written to
 * and read from BSON documents. The Mapper subclass hooks into LiteDB's entity-mapper building.
 * For each member it passes mapObj a handler that installs a serialize/deserialize pair on that
 * member. For construction it falls back to a parameterless constructor and applies any default
 * transform registered for the exact type. Options and unions are mapped through TypeShape
 * visitors, which register element types with the mapper and return function pairs: options become
 * a document with a "_v" field, and unions become a document with the case name in "_c" and an
 * optional "_v" for the case fields. RegisterDefaults, GetTypeCtor and BuildAddEntityMapper fail
 * unless initState is at least 1, so the mapper must finish construction before LiteDB or callers
 * use them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FsToolkit.ErrorHandling;

using NLog;
using LiteDB;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using TypeShape.Core;
using TORRETO.TouchPersistence;

namespace TORRETO.TouchPersistence.Persistence.LiteDb
{
    public static partial class FSharpTypes
    {
        /// <summary>
        /// Non-generic view of an ObjectId serializer, so a boxed tag value can be converted
        /// without the caller knowing T.
        /// </summary>
        public interface IObjectIdSerializer
        {
            BsonValue Serialize(object p0);
            Object Deserialize(BsonValue p0);
        }

        [Serializable]
        public partial class ObjectIdSerializer<T> : IObjectIdSerializer
        {
            /// <summary>
            /// Mapper used to turn the wrapped LiteDB ObjectId into BSON; it must be assigned
            /// before Serialize is called.
            /// </summary>
            internal BsonMapper mapper;
            BsonValue IObjectIdSerializer.Serialize(Object idObj)
            {
                // The cast throws InvalidCastException when the boxed value is not an ObjectId.Tag
                // of this same T.
                ObjectId.Tag<T> idObj2 = (ObjectId.Tag<T>)idObj;

                return mapper.Serialize<LiteDB.ObjectId>(idObj2.objId);
            }
        }

        internal static Type objectIdGenType;

        internal static Type secondaryGenType;

        /// <summary>
        /// Lets a typed T-to-T function live in a dictionary of object-to-object functions keyed by
        /// Type; Invoke casts its argument back to T, so passing an object of another type throws
        /// InvalidCastException.
        /// </summary>
        [Serializable]
        internal sealed class BoxedTransform<T> : FSharpFunc<object, object>
        {
            public FSharpFunc<T, T> f;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BoxedTransform(FSharpFunc<T, T> f)
            {
                this.f = f;
            }
            public override object Invoke(object o)
            {
                return this.f.Invoke((T)o);
            }
        }
        /// <summary>
        /// Adapts a ConstructorInfo to LiteDB's CreateObject shape. The BSON document argument is
        /// ignored, and each call invokes the constructor with no arguments, so every call yields a
        /// new instance.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ParameterlessCtor
        {
            public System.Reflection.ConstructorInfo c;
            public ParameterlessCtor(System.Reflection.ConstructorInfo c)
            {
                this.c = c;
            }
            internal object Invoke(LiteDB.BsonDocument _arg1)
            {
                return c.Invoke(new object[0]);
            }
        }
        /// <summary>
        /// Chooser for Array.pick: a constructor with zero parameters becomes Some CreateObject,
        /// and any other constructor yields None, so pick returns the first parameterless one in
        /// the array.
        /// </summary>
        [Serializable]
        internal sealed class ParameterlessCtorPicker : FSharpFunc<System.Reflection.ConstructorInfo, FSharpOption<LiteDB.CreateObject>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ParameterlessCtorPicker()
            {
            }
            public override FSharpOption<LiteDB.CreateObject> Invoke(System.Reflection.ConstructorInfo c)
            {
                if (c.GetParameters().Length == 0)
                {
                    return FSharpOption<LiteDB.CreateObject>.Some(new LiteDB.CreateObject(new FSharpTypes.ParameterlessCtor(c).Invoke));
                }
                // null is how F# represents None here.
                return null;
            }
            /// <summary>
            /// Stateless, so one shared instance serves every GetTypeCtor call.
            /// </summary>
            internal static readonly FSharpTypes.ParameterlessCtorPicker Instance = new FSharpTypes.ParameterlessCtorPicker();
        }
        /// <summary>
        /// Wraps an existing CreateObject so each newly created object is passed through a
        /// transform before LiteDB receives it.
        /// </summary>
        [Serializable]
        internal sealed class TransformingCtor
        {
            public LiteDB.CreateObject ctor;
            /// <summary>
            /// The transform sits in a ref cell and is read at call time, not at wrap time.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpFunc<object, object>> transform;
            public TransformingCtor(LiteDB.CreateObject ctor, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpFunc<object, object>> transform)
            {
                this.ctor = ctor;
                this.transform = transform;
            }
            internal object Invoke(LiteDB.BsonDocument doc)
            {
                // The object is created first and the transform's return value is what LiteDB
                // gets, so the transform may replace the instance rather than only mutate it.
                return this.transform.contents.Invoke(this.ctor.Invoke(doc));
            }
        }
        /// <summary>
        /// Adapts an F# serializer function to LiteDB's member Serialize delegate; the mapper
        /// argument is dropped because the function already holds whatever it needs.
        /// </summary>
        [Serializable]
        internal sealed class MemberSerializeDelegate
        {
            public FSharpFunc<object, BsonValue> s;
            public MemberSerializeDelegate(FSharpFunc<object, BsonValue> s)
            {
                this.s = s;
            }
            internal LiteDB.BsonValue Invoke(object v, LiteDB.BsonMapper _arg2)
            {
                return s.Invoke(v);
            }
        }
        /// <summary>
        /// Deserialize counterpart of MemberSerializeDelegate; likewise ignores the mapper
        /// argument.
        /// </summary>
        [Serializable]
        internal sealed class MemberDeserializeDelegate
        {
            public FSharpFunc<BsonValue, object> d;
            public MemberDeserializeDelegate(FSharpFunc<BsonValue, object> d)
            {
                this.d = d;
            }
            internal object Invoke(LiteDB.BsonValue v, LiteDB.BsonMapper _arg3)
            {
                return this.d.Invoke(v);
            }
        }
        /// <summary>
        /// Given the serializer/deserializer pair produced for one member's data type, overwrites
        /// that MemberMapper's Serialize and Deserialize, replacing what the base mapper set.
        /// </summary>
        [Serializable]
        internal sealed class MemberMapperHandler : FSharpFunc<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>, Unit>
        {
            public LiteDB.MemberMapper mem;
            [System.Diagnostics.DebuggerNonUserCode]
            internal MemberMapperHandler(LiteDB.MemberMapper mem)
            {
                this.mem = mem;
            }
            public override Unit Invoke(Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>> tupledArg)
            {
                FSharpFunc<object, LiteDB.BsonValue> c = tupledArg.Item1;
                Microsoft.FSharp.Core.FSharpFunc<LiteDB.BsonValue, object> d = tupledArg.Item2;
                mem.Serialize = new System.Func<object, LiteDB.BsonMapper, LiteDB.BsonValue>(new MemberSerializeDelegate(c).Invoke);
                mem.Deserialize = new System.Func<LiteDB.BsonValue, LiteDB.BsonMapper, object>(new MemberDeserializeDelegate(d).Invoke);
                // F# unit is represented as null.
                return null;
            }
        }

        [Serializable]
        internal partial class Mapper : LiteDB.BsonMapper
        {
            /// <summary>
            /// Mapper is the BsonMapper subclass that the rest of this file extends; this logger is
            /// not read in the code shown.
            /// </summary>
            internal NLog.Logger logger;
            /// <summary>
            /// Ref cell pointing back at this mapper; registrars and option/union functions reach
            /// the mapper through contents and CheckThis, which fails if the cell is still empty.
            /// </summary>
            internal FSharpRef<Mapper> @this;
            /// <summary>
            /// Keyed by exact Type. RegisterDefaults uses Add, so registering a second transform
            /// for the same T throws ArgumentException.
            /// </summary>
            internal Dictionary<Type, FSharpFunc<object, object>> defaultTransforms;
            /// <summary>
            /// Construction guard: below 1, the guarded methods call FailInit, which throws instead
            /// of running on a partly built mapper.
            /// </summary>
            internal int initState;
            /// <summary>
            /// Stores f boxed as a BoxedTransform; GetTypeCtor later applies it to every object it
            /// constructs for type T.
            /// </summary>
            internal void RegisterDefaults<T>(FSharpFunc<T, T> f)
            {
                if (this.initState < 1)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                this.defaultTransforms.Add(typeof(T), new BoxedTransform<T>(f));
            }

            /// <summary>
            /// Picks how LiteDB creates an instance of mapper.ForType. The base result is used when
            /// it is non-null; otherwise the first public parameterless constructor is used, and
            /// Array.pick throws KeyNotFoundException if there is none. If a default transform is
            /// registered for exactly ForType, the chosen constructor is wrapped in a
            /// TransformingCtor. For example, with a transform registered for Foo, creating a Foo
            /// runs the constructor and then the transform, while a type derived from Foo gets no
            /// transform.
            /// </summary>
            protected override LiteDB.CreateObject GetTypeCtor(LiteDB.EntityMapper mapper)
            {
                if (this.initState < 1)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                LiteDB.CreateObject c;

                LiteDB.CreateObject d = base.GetTypeCtor(mapper);
                LiteDB.CreateObject o;
                if (d == null)
                {
                    o = ArrayModule.Pick<ConstructorInfo, LiteDB.CreateObject>(FSharpTypes.ParameterlessCtorPicker.Instance, mapper.ForType.GetConstructors());
                }
                else
                {
                    o = d;
                }
                c = o;
                // A fresh ref cell per call, so each returned constructor holds its own transform.
                FSharpRef<FSharpFunc<object, object>> f = new Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpFunc<object, object>>(null);
                FSharpFunc<object, object> transform;
                if (this.defaultTransforms.TryGetValue(mapper.ForType, out transform))
                {
                    f.contents = transform;
                    return new LiteDB.CreateObject(new FSharpTypes.TransformingCtor(c, f).Invoke);
                }
                return c;
            }
            /// <summary>
            /// Lets the base build and register the entity mapper. Then, for every member, it asks
            /// mapObj for a serializer pair matching the member's DataType, and MemberMapperHandler
            /// installs that pair on the member.
            /// </summary>
            protected override LiteDB.EntityMapper BuildAddEntityMapper(Type objType)
            {
                FSharpTypes.Mapper s = this;
                if (initState < 1)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                LiteDB.EntityMapper c = base.BuildAddEntityMapper(objType);
                // Explicit enumerator with Dispose in finally, equivalent to a foreach over
                // Members.
                List<LiteDB.MemberMapper>.Enumerator enumerator = c.Members.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        LiteDB.MemberMapper o = enumerator.Current;
                        s.mapObj(o.DataType,
                            new FSharpTypes.MemberMapperHandler(o));
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                return c;
            }
            /// <summary>
            /// Dispatches on the option's element type through OptionElementVisitor, yielding the
            /// pair that maps the whole option value.
            /// </summary>
            internal Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>> mapOption(TypeShape.Core.Core.IShapeFSharpOption opt)
            {
                return opt.Element.Accept<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>>(new FSharpTypes.OptionElementVisitor(this));
            }
            /// <summary>
            /// Dispatches on the union's type through UnionVisitor, yielding the pair that maps the
            /// whole union value.
            /// </summary>
            internal Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>> mapUnion(TypeShape.Core.Core.TypeShape union)
            {
                return union.Accept<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>>(new FSharpTypes.UnionVisitor(this));
            }
        }
        /// <summary>
        /// Adapts an F# serializer function to the Func form that RegisterType expects.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ArraySerializeDelegate
        {
            public FSharpFunc<object, LiteDB.BsonValue> s;
            public ArraySerializeDelegate(Microsoft.FSharp.Core.FSharpFunc<object, LiteDB.BsonValue> s)
            {
                this.s = s;
            }
            internal LiteDB.BsonValue Invoke(object delegateArg0)
            {
                return this.s.Invoke(delegateArg0);
            }
        }
        /// <summary>
        /// Adapts an F# deserializer function to the Func form that RegisterType expects.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ArrayDeserializeDelegate
        {
            public FSharpFunc<LiteDB.BsonValue, object> d;
            public ArrayDeserializeDelegate(FSharpFunc<LiteDB.BsonValue, object> d)
            {
                this.d = d;
            }
            internal object Invoke(LiteDB.BsonValue delegateArg0)
            {
                return this.d.Invoke(delegateArg0);
            }
        }
        [Serializable]
        internal sealed partial class ArrayElementRegistrar<t> : FSharpFunc<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>, Unit>
        {
            /// <summary>
            /// Mapper whose self-reference cell is used to register the pair for element type t;
            /// RegisterType makes the pair apply wherever the mapper meets t afterwards.
            /// </summary>
            public FSharpTypes.Mapper @this;
            public override Unit Invoke(Tuple<FSharpFunc<object, LiteDB.BsonValue>, FSharpFunc<BsonValue, object>> tupledArg)
            {
                FSharpFunc<object, LiteDB.BsonValue> c = tupledArg.Item1;
                FSharpFunc<LiteDB.BsonValue, object> d = tupledArg.Item2;

                LanguagePrimitives.IntrinsicFunctions.CheckThis<FSharpTypes.Mapper>(this.@this.@this.contents).RegisterType(typeof(t), new System.Func<object, LiteDB.BsonValue>(new FSharpTypes.ArraySerializeDelegate(c).Invoke), new System.Func<LiteDB.BsonValue, object>(new FSharpTypes.ArrayDeserializeDelegate(d).Invoke));
                return null;
            }
        }
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class ArrayElementVisitor : TypeShape.Core.Core.ITypeVisitor<int>
        {
            public FSharpTypes.Mapper @this;
            /// <summary>
            /// Asks mapObj for serializers for the element type t and registers them via
            /// ArrayElementRegistrar; the int result is a placeholder, always 0.
            /// </summary>
            int TypeShape.Core.Core.ITypeVisitor<int>.Visit<t>()
            {
                this.@this.mapObj(typeof(t), new FSharpTypes.ArrayElementRegistrar<t>(this.@this));
                return 0;
            }
        }
        /// <summary>
        /// Exposes IObjectIdSerializer.Serialize as an F# function so it can form half of a
        /// serializer pair.
        /// </summary>
        [Serializable]
        internal sealed class ObjectIdSerializeFunc : FSharpFunc<object, LiteDB.BsonValue>
        {
            public FSharpTypes.IObjectIdSerializer serializer;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectIdSerializeFunc(FSharpTypes.IObjectIdSerializer serializer)
            {
                this.serializer = serializer;
            }
            public override LiteDB.BsonValue Invoke(object arg00)
            {
                return this.serializer.Serialize(arg00);
            }
        }
        /// <summary>
        /// Exposes IObjectIdSerializer.Deserialize as an F# function, the other half of the pair.
        /// </summary>
        [Serializable]
        internal sealed class ObjectIdDeserializeFunc : FSharpFunc<LiteDB.BsonValue, object>
        {
            public FSharpTypes.IObjectIdSerializer serializer;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectIdDeserializeFunc(FSharpTypes.IObjectIdSerializer serializer)
            {
                this.serializer = serializer;
            }
            public override object Invoke(LiteDB.BsonValue arg00)
            {
                return this.serializer.Deserialize(arg00);
            }
        }
        /// <summary>
        /// Adapts an F# serializer to the Func that RegisterType expects for an option's element
        /// type.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class OptionSerializeDelegate
        {

            public FSharpFunc<object, BsonValue> s;
            public OptionSerializeDelegate(FSharpFunc<object, BsonValue> s)
            {
                this.s = s;
            }
            internal LiteDB.BsonValue Invoke(object delegateArg0)
            {
                return this.s.Invoke(delegateArg0);
            }
        }
        /// <summary>
        /// Adapts an F# deserializer to the Func that RegisterType expects for an option's element
        /// type.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class OptionDeserializeDelegate
        {
            public FSharpFunc<BsonValue, object> d;
            public OptionDeserializeDelegate(FSharpFunc<BsonValue, object> d)
            {
                this.d = d;
            }
            internal object Invoke(LiteDB.BsonValue delegateArg0)
            {
                return this.d.Invoke(delegateArg0);
            }
        }
        [Serializable]
        internal sealed partial class OptionElementRegistrar<t> : FSharpFunc<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>, Unit>
        {
            /// <summary>
            /// Mapper reached through its self-reference cell to register the element type t's pair
            /// with RegisterType, so nested values of t inside options map consistently.
            /// </summary>
            public FSharpTypes.Mapper @this;
            public override Unit Invoke(Tuple<FSharpFunc<object, LiteDB.BsonValue>, FSharpFunc<BsonValue, object>> tupledArg)
            {
                FSharpFunc<object, LiteDB.BsonValue> c = tupledArg.Item1;
                FSharpFunc<LiteDB.BsonValue, object> d = tupledArg.Item2;

                LanguagePrimitives.IntrinsicFunctions.CheckThis<FSharpTypes.Mapper>(this.@this.@this.contents).RegisterType(typeof(t), new System.Func<object, LiteDB.BsonValue>(new FSharpTypes.OptionSerializeDelegate(c).Invoke), new System.Func<LiteDB.BsonValue, object>(new FSharpTypes.OptionDeserializeDelegate(d).Invoke));
                return null;
            }
        }
        [Serializable]
        internal sealed partial class OptionSerializer<t> : FSharpFunc<object, LiteDB.BsonValue>
        {
            public FSharpTypes.Mapper @this;
            /// <summary>
            /// Stores an option as a document with one field "_v". For example, Some 5 becomes {
            /// _v: 5 }, and None, which is null at runtime, becomes { _v: &lt;mapper's value for
            /// null&gt; }, which the deserializer tests with IsNull.
            /// </summary>
            public override LiteDB.BsonValue Invoke(object entity)
            {
                LiteDB.BsonDocument c = new LiteDB.BsonDocument();
                // The cast throws InvalidCastException when entity is an option of a different
                // element type.
                Microsoft.FSharp.Core.FSharpOption<t> d = (Microsoft.FSharp.Core.FSharpOption<t>)entity;
                if (d != null)
                {
                    Microsoft.FSharp.Core.FSharpOption<t> f = d;
                    t o = f.Value;
                    c["_v"] = LanguagePrimitives.IntrinsicFunctions.CheckThis<FSharpTypes.Mapper>(this.@this.@this.contents).Serialize<t>(o);
                    return c;
                }
                c["_v"] = LanguagePrimitives.IntrinsicFunctions.CheckThis<FSharpTypes.Mapper>(this.@this.@this.contents).Serialize<object>(null);
                return c;
            }
        }
        [Serializable]
        internal sealed partial class OptionDeserializer<t> : FSharpFunc<LiteDB.BsonValue, object>
        {
            public FSharpTypes.Mapper @this;
            /// <summary>
            /// Reverses OptionSerializer. A null or missing "_v" gives None (null); otherwise "_v"
            /// is deserialized as t and wrapped in Some. A Some whose value itself serializes to
            /// BSON null therefore reads back as None.
            /// </summary>
            public override object Invoke(LiteDB.BsonValue doc)
            {
                if (doc["_v"].IsNull)
                {
                    return null;
                }
                return Microsoft.FSharp.Core.FSharpOption<t>.Some(LanguagePrimitives.IntrinsicFunctions.CheckThis<FSharpTypes.Mapper>(this.@this.@this.contents).Deserialize<t>(doc["_v"]));
            }
        }
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class OptionElementVisitor : TypeShape.Core.Core.ITypeVisitor<Tuple<FSharpFunc<object, LiteDB.BsonValue>, FSharpFunc<BsonValue, object>>>
        {
            public FSharpTypes.Mapper @this;
            /// <summary>
            /// Registers the element type t first, so its serializers exist on the mapper, then
            /// returns the option-level pair that nests t's value under "_v".
            /// </summary>
            Tuple<FSharpFunc<object, LiteDB.BsonValue>, Microsoft.FSharp.Core.FSharpFunc<LiteDB.BsonValue, object>> TypeShape.Core.Core.ITypeVisitor<Tuple<FSharpFunc<object, LiteDB.BsonValue>, FSharpFunc<BsonValue, object>>>.Visit<t>()
            {
                this.@this.mapObj(typeof(t), new FSharpTypes.OptionElementRegistrar<t>(this.@this));
                return new Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>(new FSharpTypes.OptionSerializer<t>(this.@this), new FSharpTypes.OptionDeserializer<t>(this.@this));
            }
        }

        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class CaseFieldVisitor<du> : TypeShape.Core.Core.IMemberVisitor<du, FSharpTypes.ICaseFieldSerializer<du>>
        {
            /// <summary>
            /// Turns one TypeShape member of the union type into a CaseFieldSerializer typed by
            /// that member's value type, so callers hold it only as ICaseFieldSerializer of du.
            /// </summary>
            FSharpTypes.ICaseFieldSerializer<du> TypeShape.Core.Core.IMemberVisitor<du, FSharpTypes.ICaseFieldSerializer<du>>.Visit<value>(TypeShape.Core.Core.ShapeMember<du, value> s)
            {
                return new FSharpTypes.CaseFieldSerializer<du, value>(s);
            }
        }
        [Serializable]
        internal sealed partial class UnionSerializer<du> : FSharpFunc<object, LiteDB.BsonValue>
        {
            /// <summary>
            /// Mapper reached through its self-reference cell; the case field serializer writes
            /// with it.
            /// </summary>
            public FSharpTypes.Mapper @this;
            public TypeShape.Core.Core.IShapeFSharpUnion shape;
            /// <summary>
            /// Returns the integer case tag of a union value; it is used as an index into both
            /// shape.UnionCases and elements.
            /// </summary>
            public FSharpFunc<object, int> getTag;
            /// <summary>
            /// One slot per case, indexed by tag; None for a case that carries no fields.
            /// </summary>
            public FSharpOption<FSharpTypes.ICaseFieldSerializer<du>>[] elements;
            /// <summary>
            /// Writes { _c: case name } and, when the case has fields, adds "_v" with the document
            /// produced by the case's field serializer. For example, a fieldless case named Empty
            /// becomes { _c: "Empty" }, while a case Circle holding data becomes { _c: "Circle",
            /// _v: {...} }.
            /// </summary>
            public override LiteDB.BsonValue Invoke(object value)
            {
                du u = (du)value;
                int c = this.getTag.Invoke(u);

                // The case is identified by name, not tag, so reordering cases keeps stored
                // documents readable.
                string name = this.shape.UnionCases[c].CaseInfo.Name;
                FSharpOption<FSharpTypes.ICaseFieldSerializer<du>> s = this.elements[c];
                LiteDB.BsonDocument docCase = new LiteDB.BsonDocument();
                docCase["_c"] = name;
                if (s == null)
                {
                    return docCase;
                }
                Microsoft.FSharp.Core.FSharpOption<FSharpTypes.ICaseFieldSerializer<du>> t = s;
                FSharpTypes.ICaseFieldSerializer<du> v = t.Value;
                docCase["_v"] = v.Write(LanguagePrimitives.IntrinsicFunctions.CheckThis<FSharpTypes.Mapper>(this.@this.@this.contents), u);
                return docCase;
            }
        }
        [Serializable]
        internal sealed partial class UnionDeserializer<du> : FSharpFunc<LiteDB.BsonValue, object>
        {
            public FSharpTypes.Mapper @this;
            /// <summary>
            /// Maps each case name to its integer tag, the index into elements.
            /// </summary>
            public FSharpMap<string, int> nameTags;
            /// <summary>
            /// Maps each case name to a function that builds the union value from an array of field
            /// values.
            /// </summary>
            public FSharpMap<string, FSharpFunc<object[], object>> ctors;
            public FSharpOption<FSharpTypes.ICaseFieldSerializer<du>>[] elements;
            /// <summary>
            /// Reads "_c" and looks up both the tag and the constructor by name; an absent "_c"
            /// throws, and a name unknown to the maps throws KeyNotFoundException from the
            /// FSharpMap indexer. A fieldless case is built from an empty array. Otherwise "_v"
            /// must be present, and the field serializer reads it as a document into the single
            /// value passed to the constructor.
            /// </summary>
            public override object Invoke(LiteDB.BsonValue doc)
            {
                LiteDB.BsonValue c = doc["_c"];
                if (c.IsNull)
                {
                    throw new System.Exception("Missing discriminated union case tag");
                }
                string d = c.AsString;
                int f = this.nameTags[d];
                Microsoft.FSharp.Core.FSharpFunc<object[], object> o = this.ctors[d];
                FSharpOption<FSharpTypes.ICaseFieldSerializer<du>> s = this.elements[f];
                Microsoft.FSharp.Core.FSharpFunc<object[], object> by = o;
                object[] @do;
                if (s == null)
                {
                    @do = new object[0];
                }
                else
                {
                    Microsoft.FSharp.Core.FSharpOption<FSharpTypes.ICaseFieldSerializer<du>> t = s;
                    FSharpTypes.ICaseFieldSerializer<du> v = t.Value;
                    BsonValue @as = doc["_v"];
                    if (@as.IsNull)
                    {
                        throw new Exception("Missing discriminated union case field tag");
                    }
                    // One element: the field serializer reads all of the case's fields as a single
                    // value.
                    @do = new object[1]
                    {
                        v.Read(LanguagePrimitives.IntrinsicFunctions.CheckThis<FSharpTypes.Mapper>(this.@this.@this.contents), @as.AsDocument)
                    };
                }
                return by.Invoke(@do);
            }
        }


        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        internal partial class CaseFieldSerializer<@field, value> : FSharpTypes.ICaseFieldSerializer<@field>
        {
            internal TypeShape.Core.Core.ShapeMember<@field, value> mem;
        }

        /// <summary>
        /// Per-case field codec: Write turns a union value's case data into BSON using the given
        /// mapper, and Read rebuilds the boxed case data from the "_v" document.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        internal interface ICaseFieldSerializer<@field>
        {
            LiteDB.BsonValue Write(LiteDB.BsonMapper p0, @field p1);
            object Read(LiteDB.BsonMapper p0, LiteDB.BsonDocument p1);
        }

        /// <summary>
        /// Only for a generic shape whose definition equals OptionDef: the generic definition of
        /// ObjectIdSerializer is closed over the shape's type arguments and constructed through its
        /// BsonMapper constructor. For example, OptionDef applied to X yields an ObjectIdSerializer
        /// of X. Any other shape yields None (null).
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static FSharpOption<FSharpTypes.IObjectIdSerializer> tryGetObjectIdSerializer(LiteDB.BsonMapper mapper, TypeShape.Core.Core.TypeShape t)
        {
            TypeShape.Core.Core.TypeShapeInfo c = t.ShapeInfo;
            if (c.Tag == TypeShape.Core.Core.TypeShapeInfo.Tags.Generic)
            {
                TypeShape.Core.Core.TypeShapeInfo.Generic d = (TypeShape.Core.Core.TypeShapeInfo.Generic)c;
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Type>(d.definition, FSharpTypes.OptionDef))
                {
                    System.Type f = d.definition;
                    System.Type[] o = d.args;
                    System.Type s;
                    // bool only names the generic type so its definition can be taken; the type
                    // argument is replaced in MakeGenericType.
                    System.Type v = typeof(FSharpTypes.ObjectIdSerializer<bool>);
                    System.Type @as;
                    if (v.IsGenericType)
                    {
                        @as = v.GetGenericTypeDefinition();
                    }
                    else
                    {
                        @as = v;
                    }
                    // ObjectIdSerializer has one type parameter, so MakeGenericType throws
                    // ArgumentException unless the shape carries exactly one type argument.
                    s = @as.MakeGenericType(o);
                    return FSharpOption<FSharpTypes.IObjectIdSerializer>.Some(LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpTypes.IObjectIdSerializer>(s.GetConstructor(new Type[]
                {
                    typeof(LiteDB.BsonMapper)
                }).Invoke(new object[]
                {
                    mapper
                })));
                }
            }
            // None for non-generic shapes and for generic shapes with any other definition.
            return null;
        }
    }
}
