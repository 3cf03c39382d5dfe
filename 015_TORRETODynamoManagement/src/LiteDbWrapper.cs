/*
 * Plugs F# types into LiteDB's object mapping: a custom BsonMapper finds, for each member of an
 * entity, a serializer and deserializer pair by matching the member type's TypeShape against F#
 * option, F# union, array and double. Entity mapping runs through BuildAddEntityMapper, which
 * calls mapObj per member; mapObj picks a case and hands the pair to a callback. For arrays and
 * option contents it instead registers the inner type on the mapper itself, so later Serialize and
 * Deserialize calls pick it up. Construction falls back to a parameterless constructor and can
 * apply a per-type transform registered beforehand.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Akkling;
using Akka.Routing;

using LiteDB;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Operators = Microsoft.FSharp.Core.Operators;
using OptionModule = Microsoft.FSharp.Core.OptionModule;

using NLog;

using TypeShape.Core;
using static TypeShape.Core.Core;

namespace TORRETO.Dynamo.Management {
	public static partial class LiteDbWrapper {
		/// <summary>
		/// Mapper whose type registrations and default transforms are kept on the instance, so one
		/// configured instance should be shared for reading and writing the same data.
		/// </summary>
		[System.Serializable]
		public class FSharpBsonMapper : BsonMapper {
			internal Logger logger = LogManager.GetCurrentClassLogger();
			/// <summary>
			/// Keyed by exact runtime type; GetTypeCtor looks an entity's type up here each time it
			/// builds a constructor.
			/// </summary>
			internal Dictionary<Type, FSharpFunc<object, object>> defaultTransforms = new Dictionary<Type, FSharpFunc<object, object>>();

			/// <summary>
			/// Adapts F# functions to LiteDB's RegisterType delegates, so F#-side code can register
			/// custom conversions for a type.
			/// </summary>
			public void RegisterTypeDelegate(
				Type type,
				FSharpFunc<object, BsonValue> serialize,
				FSharpFunc<BsonValue, object> deserialize
			) {
				RegisterType(
					type,
					obj => serialize.Invoke(obj),
					doc => deserialize.Invoke(doc)
				);
			}
			public void RegisterDefaults<T>(FSharpFunc<T, T> f) {
				// Dictionary.Add throws if a transform for the same T was already registered, so
				// each type accepts only one.
				defaultTransforms.Add(typeof(T), FSharpFunc<Object, Object>.FromConverter(o => f.Invoke((T)o)));
			}
			/// <summary>
			/// LiteDB's own constructor lookup wins; only when it yields null is a parameterless
			/// constructor searched for.
			/// </summary>
			public override CreateObject GetTypeCtor(EntityMapper mapper)
			{
				FSharpBsonMapper this_ = this;
				CreateObject ctor;
				CreateObject ctor_1 = base.GetTypeCtor(mapper);
				CreateObject _utmp121;
				if (ctor_1 != null) {
					_utmp121 = ctor_1;
				} else {
					// Array.pick takes the first constructor with no parameters and throws
					// KeyNotFoundException when the type has none.
					_utmp121 = Microsoft.FSharp.Collections.ArrayModule.Pick<System.Reflection.ConstructorInfo, CreateObject>(FSharpFunc<System.Reflection.ConstructorInfo, FSharpOption<CreateObject>>.FromConverter(
						delegate(System.Reflection.ConstructorInfo c) {
							if (c.GetParameters().Length == 0) {
								return Microsoft.FSharp.Core.FSharpOption<CreateObject>.Some(new CreateObject(
									(BsonDocument _arg1) => c.Invoke(new object[0])
								));
							}
							return null;
						}
					), mapper.ForType.GetConstructors());
				}
				ctor = _utmp121;
				FSharpFunc<object, object> defaultTransform;
				// When a default transform exists, it runs on the object the constructor returns,
				// so the created instance is the transformed one.
				if (this_.defaultTransforms.TryGetValue(mapper.ForType, out defaultTransform)) {
					return new CreateObject((BsonDocument doc) => defaultTransform.Invoke(ctor.Invoke(doc)));
				} else {
					return ctor;
				}
			}
			public override EntityMapper BuildAddEntityMapper(Type objType) {
				FSharpBsonMapper this_ = this;
				EntityMapper mapper = base.BuildAddEntityMapper(objType);
				// A member whose type matches no case in mapObj keeps LiteDB's default
				// serialization, because the callback then never runs.
				IEnumerator<MemberMapper> enumerator = mapper.Members.GetEnumerator();
				try {
					while (enumerator.MoveNext()) {
						MemberMapper mem = enumerator.Current;
						this_.mapObj(mem.DataType, FSharpFunc<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>, Unit>.FromConverter(tupledArg => {
							FSharpFunc<object, BsonValue> a = tupledArg.Item1;
							FSharpFunc<BsonValue, object> b = tupledArg.Item2;
							// These lambdas replace the member's delegates and ignore the mapper
							// argument LiteDB passes, using the captured pair instead.
							mem.Serialize = ((object v, BsonMapper _arg2) => a.Invoke(v));
							mem.Deserialize = ((BsonValue v, BsonMapper _arg3) => b.Invoke(v));
							return null;
						}));
					}
				} finally {
					enumerator.Dispose();
				}
				return mapper;
			}
			/// <summary>
			/// Calls a static method on TypeShape's Shape class by name through reflection; a null
			/// result is F# None, meaning no match.
			/// </summary>
			private static FSharpOption<T> matchShape<T>(string pattern, TypeShape.Core.Core.TypeShape shape) =>
				(FSharpOption<T>)typeof(TypeShape.Core.Core.Shape).GetMethod(pattern).Invoke(null, new object[] { shape });
			internal void mapObj(
				Type objType,
				FSharpFunc<Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>>, Unit> handler
			) {
				FSharpBsonMapper this_ = this;
				TypeShape.Core.Core.TypeShape shape = TypeShape.Core.Core.TypeShape.Create(objType);
				// Options are tested before unions because an F# option type is itself a union and
				// would otherwise take the union path.
				FSharpOption<TypeShape.Core.Core.IShapeFSharpOption> shape_option = matchShape<TypeShape.Core.Core.IShapeFSharpOption>("|FSharpOption|_|", shape);
				if (shape_option != null) {
					TypeShape.Core.Core.IShapeFSharpOption option = shape_option.Value;
					handler.Invoke(this_.mapOption(option));
				} else {
					TypeShape.Core.Core.TypeShape shape_1 = shape;
					FSharpOption<TypeShape.Core.Core.IShapeFSharpUnion> shape_union = matchShape<TypeShape.Core.Core.IShapeFSharpUnion>("|FSharpUnion|_|", shape_1);
					if (shape_union != null) {
						TypeShape.Core.Core.TypeShape union = shape_1;
						handler.Invoke(this_.mapUnion(union));
					} else {
						TypeShape.Core.Core.TypeShape shape_2 = shape_1;
						FSharpOption<TypeShape.Core.Core.IShapeArray> shape_array = matchShape<TypeShape.Core.Core.IShapeArray>("|Array|_|", shape_2);
						if (shape_array != null) {
							TypeShape.Core.Core.IShapeArray array_1 = shape_array.Value;
							// For arrays the callback is not invoked; the element type is
							// registered on the mapper globally, so the array member's own
							// delegates stay as LiteDB built them.
							array_1.Element.Accept<int>(new ArrayElementVisitor(this_));
						} else {
							TypeShape.Core.Core.TypeShape shape2 = shape_2;
							if (matchShape<Unit>("|Double|_|", shape2) != null) {
								// Doubles are written through BsonValue's object constructor and
								// read back with AsDouble.
								FSharpFunc<object, BsonValue> s = FSharpFunc<object, BsonValue>.FromConverter(data => new BsonValue(data));
								FSharpFunc<BsonValue, object> d = FSharpFunc<BsonValue, object>.FromConverter(value => value.AsDouble);
								handler.Invoke(new Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>(s, d));
							}
						}
					}

				}
			}

			/// <summary>
			/// Returns a pair that stores the option inside a wrapper document; the visitor also
			/// registers the inner type first.
			/// </summary>
			internal Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>> mapOption(
				TypeShape.Core.Core.IShapeFSharpOption opt
			) {
				return opt.Element.Accept<Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>>>(
					new OptionElementVisitor(this)
				);
			}

			internal Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>> mapUnion(TypeShape.Core.Core.TypeShape union) =>
				union.Accept<Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>>>(
					new lc(this)
				);
		}
		/// <summary>
		/// Typed reading and writing of one union-case field against a BSON document.
		/// </summary>
		internal interface ICaseFieldSerializer<field> {
			object Read(BsonMapper p0, BsonDocument p1);
			BsonValue Write(BsonMapper p0, field p1);
		}
		[System.Serializable]
		internal partial class CaseFieldSerializer<field, value> : ICaseFieldSerializer<field> {
			internal ShapeMember<field, value> mem;
		}
		[System.Serializable]
		internal class CaseFieldSerializerVisitor<T> : IMemberVisitor<T, ICaseFieldSerializer<T>> {
			ICaseFieldSerializer<T> IMemberVisitor<T, ICaseFieldSerializer<T>>.Visit<value>(ShapeMember<T, value> s) => 
					new CaseFieldSerializer<T, value>(s);
		}
		/// <summary>
		/// Lazily yields each union case name with a precomputed constructor that builds the case
		/// from an argument array.
		/// </summary>
		public static IEnumerable<Tuple<string, FSharpFunc<object[], object>>> caseFactories(IShapeFSharpUnion shape) {
			using (IEnumerator<IShapeFSharpUnionCase> _enum = ((IEnumerable<IShapeFSharpUnionCase>)shape.UnionCases).GetEnumerator()) {
				while (_enum.MoveNext()) {
					IShapeFSharpUnionCase univCase = _enum.Current;
					yield return new Tuple<string, FSharpFunc<Object[], Object>>(univCase.CaseInfo.Name, Microsoft.FSharp.Reflection.FSharpValue.PreComputeUnionConstructor(univCase.CaseInfo, null));
				}
			}
		}
		[System.Serializable]
		internal sealed class ArrayElementVisitor : ITypeVisitor<int> {
			public FSharpBsonMapper @this;
			public ArrayElementVisitor(FSharpBsonMapper @this) {
				this.@this = @this;
			}
			/// <summary>
			/// The returned 0 carries no meaning; the visit exists only for its side effect of
			/// registering t.
			/// </summary>
			int ITypeVisitor<int>.Visit<t>() {
				this.@this.mapObj(typeof(t), FSharpFunc<Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>>, Unit>.FromConverter(tupledArg => {
					this.@this.RegisterTypeDelegate(typeof(t), tupledArg.Item1, tupledArg.Item2);
					return null;
				}));
				return 0;
			}
		}
		[System.Serializable]
		internal sealed class OptionElementVisitor : ITypeVisitor<Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>>> {
			public FSharpBsonMapper @this;
			public OptionElementVisitor(FSharpBsonMapper @this) {
				this.@this = @this;
			}
			Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>> ITypeVisitor<Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>>>.Visit<t>() {
				// Registering t first means the Serialize<t> and Deserialize<t> calls below use
				// the shape-based mapping for the inner type.
				this.@this.mapObj(typeof(t), FSharpFunc<Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>>, Unit>.FromConverter(tupledArg => {
					this.@this.RegisterTypeDelegate(typeof(t), tupledArg.Item1, tupledArg.Item2);
					return null;
				}));
				return new Tuple<FSharpFunc<Object, BsonValue>, FSharpFunc<BsonValue, Object>>(
					FSharpFunc<Object, BsonValue>.FromConverter(entity => {
						BsonDocument doc = new BsonDocument();
						// F# None is null at runtime, so the null check separates None from Some;
						// for example Some 5 becomes { _v: 5 }.
						FSharpOption<t> opt_entity = (FSharpOption<t>)entity;
						if (opt_entity != null) {
							FSharpOption<t> _arg1 = opt_entity;
							t entity_1 = _arg1.Value;
							doc["_v"] = this.@this.Serialize<t>(entity_1);
						} else {
							// None is written as a null BSON value under "_v", which the reader
							// below turns back into None.
							doc["_v"] = this.@this.Serialize<object>(null);
						}
						return doc;
					}),
					FSharpFunc<BsonValue, Object>.FromConverter(doc => !doc["_v"].IsNull
						? Microsoft.FSharp.Core.FSharpOption<t>.Some(this.@this.Deserialize<t>(doc["_v"]))
						: null)
				);
			}
		}
	}
}
