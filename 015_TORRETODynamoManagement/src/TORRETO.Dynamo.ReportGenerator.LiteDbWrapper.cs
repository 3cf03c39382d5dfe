/*
 * Extends LiteDB's BsonMapper so that entity members whose types are F# options, F# discriminated
 * unions or doubles get custom BSON conversions, using TypeShape to classify each member type.
 * BuildAddEntityMapper runs mapObj on every member type, and mapObj takes the first matching shape
 * and passes a serialize/deserialize pair to a callback that installs it on that member. Element
 * types of arrays and options are mapped the same way and registered for the whole mapper through
 * RegisterTypeDelegate. UnionReconstructor and UnionDeconstructor store a union as a document with
 * the case name under _c and the case fields under _v, and options are stored as a document whose
 * _v is null for None. The helper classes reach the mapper through the shared @this reference
 * cell.
 */
namespace TORRETO.Dynamo.Management
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    using LiteDB;
    using NLog;
    using static TypeShape.Core.Core;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class LiteDbWrapper
    {
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        [Serializable]
        public partial class FSharpBsonMapper : BsonMapper
        {
            internal FSharpRef<FSharpBsonMapper> @this;
            internal Logger logger;
            /// <summary>
            /// Transforms applied after construction, keyed by exact type. GetTypeCtor looks up
            /// mapper.ForType, so a transform registered for a base type does not apply to derived
            /// types.
            /// </summary>
            internal Dictionary<Type, FSharpFunc<object, object>> defaultTransforms;

            /// <summary>
            /// Adapts F# functions to the delegate pair that BsonMapper.RegisterType expects, which
            /// registers a conversion for that type on the whole mapper.
            /// </summary>
            public void RegisterTypeDelegate(Type type, FSharpFunc<object,BsonValue> serialize, FSharpFunc<BsonValue,object> deserialize) {
                RegisterType(type, (object o) => serialize.Invoke(o), (b => deserialize.Invoke(b)));
            }

            public void RegisterDefaults<T>(FSharpFunc<T,T> f) {
                // Dictionary.Add throws if T already has a transform, so each type can be
                // registered only once. The boxed value is cast back to T before f runs.
                this.defaultTransforms.Add(typeof(T), FSharpFunc<object, object>.FromConverter(o => f.Invoke((T)o)));
            }

            protected override CreateObject GetTypeCtor(EntityMapper mapper) {
                var ctor = base.GetTypeCtor(mapper);
                if(ctor == null) {
                    // Fallback when the base mapper offers no constructor: it picks the first
                    // public constructor with no parameters and invokes it, ignoring the document.
                    // A null option is None here, and Array.pick throws KeyNotFoundException when
                    // no parameterless constructor exists.
                    ctor = ArrayModule.Pick(FSharpFunc<ConstructorInfo, FSharpOption<CreateObject>>.FromConverter(c => c.GetParameters().Length == 0 ? FSharpOption<CreateObject>.Some(_ => c.Invoke(new object[0])) : null), mapper.ForType.GetConstructors());
                }
                FSharpFunc<object, object> transform = null;
                if (this.defaultTransforms.TryGetValue(mapper.ForType, out transform))
                {
                    // LiteDB receives the transform's result, not the freshly constructed object.
                    CreateObject newCtor = (doc) => transform.Invoke(ctor.Invoke(doc));
                    return newCtor;
                }
                else
                {
                    return ctor;
                }
            }

            protected override EntityMapper BuildAddEntityMapper(Type objType) {
                var entity = base.BuildAddEntityMapper(objType);
                var members = entity.Members;
                // Member types that mapObj does not recognise never reach the callback and keep
                // the base mapper's conversion.
                foreach(var memberMapper in members) {
                    mapObj(memberMapper.DataType, FSharpFunc<Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>>,Unit>.FromConverter((tupledArg) =>
                    {
                        FSharpFunc<object,BsonValue> serialize = tupledArg.Item1;
                        FSharpFunc<BsonValue,object> deserialize = tupledArg.Item2;
                        // These member-level delegates override the conversion for this member
                        // only. The mapper argument is ignored because the closures already carry
                        // their own.
                        memberMapper.Serialize = (o, ms) => serialize.Invoke(o);
                        memberMapper.Deserialize = (b, ms) => deserialize.Invoke(b);
                        return null;
                    }));
                }

                return entity;
            }

            static FSharpOption<TShape> matchShape<TShape>(string pattern, TypeShape shape) {
                // Invokes the TypeShape active-pattern method named by pattern through reflection.
                // A null result is F# None, meaning the shape did not match.
                return (FSharpOption<TShape>)typeof(Shape).GetMethod(pattern).Invoke(null, new object[] { shape });
            }

            internal void mapObj(Type objType, FSharpFunc<Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>>,Unit> handler) {
                var shape = TypeShape.Create(objType);
                // The tests run in a fixed order and the first match wins. Options are tested
                // before unions because an F# option type is itself a union and would otherwise
                // get the generic case encoding.
                FSharpOption<IShapeFSharpOption> opt = matchShape<IShapeFSharpOption>("|FSharpOption|_|", shape);
                if(opt != null) { 
                    handler.Invoke(mapOption(opt.Value));
                    return;
                }
                FSharpOption<IShapeFSharpUnion> fsUnion = matchShape<IShapeFSharpUnion>("|FSharpUnion|_|", shape);
                if(fsUnion != null) { 
                    var union = shape;
                    // The whole shape is passed, not the matched union view, because mapUnion
                    // visits it as a TypeShape.
                    handler.Invoke(mapUnion(union));
                    return;
                }
                FSharpOption<IShapeArray> array = matchShape<IShapeArray>("|Array|_|", shape);
                if(array != null) { 
                    var arr = array.Value;
                    // Arrays only register their element type on the whole mapper. The handler is
                    // not called, so the array member itself keeps the base conversion.
                    arr.Element.Accept<int>(new ArrayElementVisitor(this));
                    return;
                }
                FSharpOption<Unit> otherPrimitive = matchShape<Unit>("|Double|_|", shape);
                if(otherPrimitive != null) { 
                    // A double is wrapped in a BsonValue on write and read back through AsDouble.
                    var serialize = FSharpFunc<object, BsonValue>.FromConverter(data => new BsonValue(data));
                    var deserialize = FSharpFunc<BsonValue,object>.FromConverter(value => value.AsDouble);
                    handler.Invoke(new Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>>(serialize, deserialize));
                    return;
                }
            }

            internal Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>> mapOption(IShapeFSharpOption opt) {
                // Dispatches on the option's element type so the visitor can build delegates that
                // are generic in that type.
                return opt.Element.Accept<Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>>>(new OptionElementVisitor(this));
            }
            
            internal Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>> mapUnion(TypeShape union) {
                // The conversion pair comes entirely from UnionShapeVisitor applied to the union's
                // shape.
                return union.Accept<Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>>>(
                    new UnionShapeVisitor(this));
            }
        }

        [CompilationMapping(SourceConstructFlags.ObjectType)]
        internal interface ICaseFieldSerializer<field>
        {
            /// <summary>
            /// Write receives the whole union value and returns its fields as BSON. Read receives
            /// the _v document, and its result becomes the single argument passed to the case
            /// constructor.
            /// </summary>
            BsonValue Write(BsonMapper p0, field p1);
            object Read(BsonMapper p0, BsonDocument p1);
        }

        [CompilationMapping(SourceConstructFlags.ObjectType)]
        [Serializable]
        internal partial class CaseFieldSerializer<field, value> : ICaseFieldSerializer<field>
        {
            internal ShapeMember<field, value> mem;
        }

        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        internal sealed class MemberVisitor<du> : IMemberVisitor<du, ICaseFieldSerializer<du>>
        {
            ICaseFieldSerializer<du> IMemberVisitor<du, ICaseFieldSerializer<du>>.Visit<value>(ShapeMember<du, value> s)
            {
                // Wraps each visited member in a serializer typed by that member's value type.
                return new CaseFieldSerializer<du, value>(s);
            }
        }

        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        internal sealed class UnionReconstructor<du> : FSharpFunc<object, BsonValue>
        {
            public FSharpBsonMapper @this;
            public IShapeFSharpUnion shape;
            public FSharpFunc<object, int> getTag;
            public FSharpOption<ICaseFieldSerializer<du>>[] elements;
            public override BsonValue Invoke(object value)
            {
                // Example: a value of the third case whose elements entry is None gives tag 2 and
                // produces only { _c: case name }. A case with fields also gets _v holding the
                // output of Write. The cast throws if value is not a du.
                var union = (du) value;
                var tag = getTag.Invoke(union);
                var caseName = shape.UnionCases[tag].CaseInfo.Name;
                // elements is indexed by case tag. A null entry is None and marks a case without
                // fields.
                var mFields = elements[tag];
                var doc = new BsonDocument();
                doc.Add("_c", new BsonValue(caseName));
                if (mFields != null)
                {
                    var f = mFields.Value;
                    doc.Add("_v", f.Write(@this.@this.Value, union));
                }
                return doc;
            }
        }

        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        internal sealed class UnionDeconstructor<du> : FSharpFunc<BsonValue, object>
        {
            public FSharpBsonMapper @this;
            public FSharpMap<string,int> nameTags;
            public FSharpMap<string,FSharpFunc<object[], object>> ctors; //array(c# variant)->du(fsharp variant)
            public FSharpOption<ICaseFieldSerializer<du>>[] elements;

            public override object Invoke(BsonValue doc)
            {
                // Reverses UnionReconstructor: the case name in _c selects both the tag and the
                // constructor. The FSharpMap lookups throw KeyNotFoundException for a name the
                // maps do not contain.
                var c = doc["_c"];
                if (c.IsNull) throw new Exception("Missing discriminated union case tag");
                var nameTag = (string)c.AsString;
                var tag = nameTags[nameTag];
                var ctor = ctors[nameTag];
                var mFields = elements[tag];
                // A case with fields gets a one-element argument array holding the result of Read
                // on the _v document, and throws if _v is null. A case without fields gets an
                // empty array, and _v is ignored.
                return ctor.Invoke(mFields != null ? new [] { mFields.Value.Read(@this.@this.Value, doc["_v"].IsNull ? throw new Exception("Missing discriminated union case field tag") : doc["_v"].AsDocument) } : new object[0]);
            }
        }

        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        internal sealed class ArrayElementVisitor : ITypeVisitor<int>
        {
            public FSharpBsonMapper @this;

            public ArrayElementVisitor(FSharpBsonMapper @this) {
                this.@this = @this;
            }

            /// <summary>
            /// Registers a conversion for the element type t on the whole mapper if mapObj
            /// recognises it. mapObj discards the returned 0.
            /// </summary>
            int ITypeVisitor<int>.Visit<t>() {
                this.@this.mapObj(typeof(t), FSharpFunc<Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>>,Unit>.FromConverter((tupledArg) =>
                {
                    FSharpFunc<object,BsonValue> serializer = tupledArg.Item1;
                    FSharpFunc<BsonValue,object> deserializer = tupledArg.Item2;
                    this.@this.@this.Value.RegisterTypeDelegate(typeof(t), serializer, deserializer);
                    return null;
                }));
                return 0;
            }
        }

        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        internal sealed class OptionElementVisitor : ITypeVisitor<Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>>>
        {
            public FSharpBsonMapper @this;

            public OptionElementVisitor(FSharpBsonMapper @this) {
                this.@this = @this;
            }

            Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>> ITypeVisitor<Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>>>.Visit<t>() {
                // Registering t on the whole mapper lets Serialize<t> and Deserialize<t> in
                // OptionWriter and Printer use the custom conversion for nested options, unions or
                // doubles.
                this.@this.mapObj(typeof(t), FSharpFunc<Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>>,Unit>.FromConverter((tupledArg) =>
                {
                    FSharpFunc<object,BsonValue> serializer = tupledArg.Item1;
                    FSharpFunc<BsonValue,object> deserializer = tupledArg.Item2;
                    this.@this.@this.Value.RegisterTypeDelegate(typeof(t), serializer, deserializer);
                    return null;
                }));
                return new Tuple<FSharpFunc<object,BsonValue>,FSharpFunc<BsonValue,object>>(
                    new OptionWriter<t> { @this = this.@this },
                    new Printer<t> { @this = this.@this });
            }
        }

        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        internal sealed class OptionWriter<t> : FSharpFunc<object, BsonValue>
        {
            public FSharpBsonMapper @this;
            public override BsonValue Invoke(object entity) {
                var doc = new BsonDocument();
                // F# represents None as null, so a null cast result is None. For None, _v holds
                // whatever the mapper produces for null; for Some, _v holds the value serialized
                // as t.
                var opt = (FSharpOption<t>)entity;
                if (opt == null) {
                    doc["_v"] = this.@this.@this.Value.Serialize<object>(null);
                } else {
                    doc["_v"] = this.@this.@this.Value.Serialize<t>(opt.Value);
                }
                return doc;
            }
        }

        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        internal sealed class Printer<t> : FSharpFunc<BsonValue, object> // generic because bm.Deserialize needs statically typed <'T>
        {
            public FSharpBsonMapper @this;
            public override object Invoke(BsonValue doc) {
                // A null _v reads back as None. A present _v is deserialized as t and wrapped in
                // Some.
                if (doc["_v"].IsNull) {
                    return null;
                }
                return FSharpOption<t>.Some((this.@this.@this.Value.Deserialize<t>(doc["_v"])));
            }
        }
    }
}
