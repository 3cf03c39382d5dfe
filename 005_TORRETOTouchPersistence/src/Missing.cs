// Members the files of this part call but that no file of the repo holds, written from their
// callers (see README): the FSharpTypes mapper's constructor and mapObj, the union visitor, the
// object-id deserializer and the constructors of the closures the mapper builds.
using System;
using System.Collections.Generic;
using LiteDB;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using TypeShape.Core;

namespace TORRETO.TouchPersistence.Persistence.LiteDb
{
    public static partial class FSharpTypes
    {
        public partial class ObjectIdSerializer<T>
        {
            /// <summary>
            /// Called through reflection by tryGetObjectIdSerializer.
            /// </summary>
            public ObjectIdSerializer(BsonMapper mapper)
            {
                this.mapper = mapper;
            }

            object IObjectIdSerializer.Deserialize(BsonValue value)
            {
                return new ObjectId.Tag<T>(mapper.Deserialize<LiteDB.ObjectId>(value));
            }
        }

        /// <summary>
        /// Calls the active pattern Shape.(|name|_|) of TypeShape, which C# cannot name directly.
        /// </summary>
        internal static FSharpOption<R> matchShape<R>(string name, Core.TypeShape shape)
        {
            return (FSharpOption<R>)typeof(Core.Shape).GetMethod("|" + name + "|_|").Invoke(null, new object[] { shape });
        }

        internal partial class Mapper
        {
            internal Mapper()
            {
                @this = new FSharpRef<Mapper>(null);
                @this.contents = this;
                logger = NLog.LogManager.GetLogger("TouchPersistence.FSharpTypes");
                defaultTransforms = new Dictionary<Type, FSharpFunc<object, object>>();
                initState = 1;
            }

            /// <summary>
            /// Hands k the serializer/deserializer pair for options, unions and typed object ids;
            /// for arrays it maps the element type instead. Other types are left to the base mapper.
            /// </summary>
            internal void mapObj(Type t, FSharpFunc<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>, Unit> k)
            {
                Core.TypeShape shape = Core.TypeShape.Create(t);
                FSharpOption<Core.IShapeFSharpOption> opt = matchShape<Core.IShapeFSharpOption>("FSharpOption", shape);
                if (opt != null)
                {
                    k.Invoke(mapOption(opt.Value));
                    return;
                }
                FSharpOption<Core.IShapeArray> arr = matchShape<Core.IShapeArray>("Array", shape);
                if (arr != null)
                {
                    arr.Value.Element.Accept(new ArrayElementVisitor(this));
                    return;
                }
                if (matchShape<Core.IShapeFSharpUnion>("FSharpUnion", shape) != null)
                {
                    Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>> pair = mapUnion(shape);
                    if (pair != null)
                        k.Invoke(pair);
                    return;
                }
                FSharpOption<IObjectIdSerializer> ser = tryGetObjectIdSerializer(this, shape);
                if (ser != null)
                {
                    logger.Debug($"Typed object id mapping for {t}");
                    k.Invoke(new Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>(new ObjectIdSerializeFunc(ser.Value), new ObjectIdDeserializeFunc(ser.Value)));
                }
            }
        }

        internal sealed partial class ArrayElementRegistrar<t>
        {
            internal ArrayElementRegistrar(Mapper @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class ArrayElementVisitor
        {
            internal ArrayElementVisitor(Mapper @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class OptionElementRegistrar<t>
        {
            internal OptionElementRegistrar(Mapper @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class OptionSerializer<t>
        {
            internal OptionSerializer(Mapper @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class OptionDeserializer<t>
        {
            internal OptionDeserializer(Mapper @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class OptionElementVisitor
        {
            internal OptionElementVisitor(Mapper @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Builds the pair for a union whose cases hold at most one field each; a union with a
        /// case of more fields gives null and is left to the base mapper.
        /// </summary>
        [Serializable]
        internal sealed class UnionVisitor : Core.ITypeVisitor<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>>
        {
            public Mapper @this;

            internal UnionVisitor(Mapper @this)
            {
                this.@this = @this;
            }

            Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>> Core.ITypeVisitor<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>>.Visit<du>()
            {
                var shape = (Core.ShapeFSharpUnion<du>)matchShape<Core.IShapeFSharpUnion>("FSharpUnion", Core.TypeShape.Create(typeof(du))).Value;
                var cases = shape.UnionCases;
                var elements = new FSharpOption<ICaseFieldSerializer<du>>[cases.Length];
                var nameTags = MapModule.Empty<string, int>();
                var ctors = MapModule.Empty<string, FSharpFunc<object[], object>>();
                for (int i = 0; i < cases.Length; i++)
                {
                    if (cases[i].Arity > 1)
                        return null;
                    elements[i] = cases[i].Arity == 0 ? null : FSharpOption<ICaseFieldSerializer<du>>.Some(cases[i].Fields[0].Accept(new CaseFieldVisitor<du>()));
                    string name = cases[i].CaseInfo.Name;
                    nameTags = nameTags.Add(name, i);
                    var ctor = FSharpValue.PreComputeUnionConstructor(cases[i].CaseInfo, null);
                    ctors = ctors.Add(name, FSharpFunc<object[], object>.FromConverter(args => ctor.Invoke(args)));
                }
                var tagReader = FSharpValue.PreComputeUnionTagReader(typeof(du), null);
                return new Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>(
                    new UnionSerializer<du> { @this = @this, shape = shape, getTag = FSharpFunc<object, int>.FromConverter(u => tagReader.Invoke(u)), elements = elements },
                    new UnionDeserializer<du> { @this = @this, nameTags = nameTags, ctors = ctors, elements = elements });
            }
        }

        internal partial class CaseFieldSerializer<@field, value>
        {
            internal CaseFieldSerializer(Core.ShapeMember<@field, value> mem)
            {
                this.mem = mem;
            }

            /// <summary>
            /// The field is kept in a document under its label, so Read can take it back by name.
            /// </summary>
            BsonValue ICaseFieldSerializer<@field>.Write(BsonMapper mapper, @field u)
            {
                var doc = new BsonDocument();
                doc[mem.Label] = mapper.Serialize<value>(mem.Get(u));
                return doc;
            }

            object ICaseFieldSerializer<@field>.Read(BsonMapper mapper, BsonDocument doc)
            {
                return mapper.Deserialize<value>(doc[mem.Label]);
            }
        }
    }
}
