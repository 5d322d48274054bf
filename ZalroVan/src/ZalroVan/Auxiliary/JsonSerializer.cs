/*
 * Converts objects to and from JSON with DataContractJsonSerializer, and uses a nested surrogate
 * to keep DateTime values near the minimum inside the valid range. When writing, the surrogate
 * replaces DateTime.MinValue with MinDateTime, either as a top-level value or in public DateTime
 * and DateTime? properties. When reading from a stream, it turns dates near the minimum into a
 * fixed minimum and converts every other date to UTC. The serializer passes each object it writes
 * or reads through the surrogate.
 */
using System;
using System.CodeDom;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace ZalroVan.Auxiliary
{
	class JsonSerializer
	{
		/// <summary>
		/// One day above DateTime.MinValue, so conversion to UTC cannot underflow the range.
		/// </summary>
		private static readonly DateTime MinDateTime = DateTime.MinValue.AddDays(1);

		/// <summary>
		/// Plugs into DataContractJsonSerializer, and only GetObjectToSerialize and
		/// GetDeserializedObject change values; the other members return their input, null or
		/// nothing.
		/// </summary>
		class DateTimeSurrogate : IDataContractSurrogate
		{
			public object GetCustomDataToExport(Type clrType, Type dataContractType)
			{
				return null;
			}

			public object GetCustomDataToExport(MemberInfo memberInfo, Type dataContractType)
			{
				return null;
			}

			public Type GetDataContractType(Type type)
			{
				return type;
			}

			public object GetDeserializedObject(object obj, Type targetType)			// Used on deserializing: obj is instance of class can be assigned
			{
				if (obj == null)
					return null;

				if (obj is DateTime)
				{
					DateTime dt = (DateTime)obj;
					// Dates within three days of the minimum are treated as unset, because
					// shifting them by a time zone could leave the valid range.
					if (dt < DateTime.MinValue.AddDays(3)) 
						dt = MinDateTime;
					else 
						dt = dt.ToUniversalTime();
					return dt;
				}

				(from p in obj.GetType().GetProperties()
				 where (p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(DateTime?))
					   && null != p.GetSetMethod()
				 select p).ToList().ForEach(p =>
												{
													// Each public DateTime or DateTime? property with a
													// public setter is rewritten in place; for example,
													// a value one day above the minimum is under the
													// three-day threshold and becomes DateTime.MinValue
													// here, not MinDateTime as in the top-level branch.
													if (p.PropertyType == typeof(DateTime))
													{
														DateTime dt = (DateTime)p.GetValue(obj, null);
														p.SetValue(obj, dt < DateTime.MinValue.AddDays(3) ? DateTime.MinValue : dt.ToUniversalTime(), null);
													}
													else
													{
														DateTime? dt = (DateTime?) p.GetValue(obj, null);
														// A null DateTime? is left null.
														if (dt != null)
															p.SetValue(obj, dt.Value < DateTime.MinValue.AddDays(3) ? DateTime.MinValue : dt.Value.ToUniversalTime(), null);
													}
												});

				return obj;
			}

			public void GetKnownCustomDataTypes(Collection<Type> customDataTypes)
			{
			}

			public object GetObjectToSerialize(object obj, Type targetType)
			{
				if (obj is DateTime)
				{
					DateTime dt = (DateTime)obj;
					// MinValue is written as MinDateTime, because the serializer may fail to
					// convert the minimum to UTC.
					if (dt == DateTime.MinValue)
					{
						dt = MinDateTime;
					}
					return dt;
				}

				if (obj == null)
					return null;

				// Picks DateTime properties equal to DateTime.MinValue and DateTime? properties
				// holding it; && binds tighter than ||, so each type check pairs with its own
				// value checks.
				var props = (from p in obj.GetType().GetProperties()
				 where (p.PropertyType == typeof(DateTime)) && ((DateTime) p.GetValue(obj, null) == DateTime.MinValue)
						||	  (p.PropertyType == typeof(DateTime?)) 
							&& ((DateTime?) p.GetValue(obj, null)).HasValue
							&& ((DateTime?) p.GetValue(obj, null)).Value == DateTime.MinValue
				 select p).ToList();
				// A shallow copy is made only when some property must change, so the caller's
				// object keeps its MinValue dates and the serializer writes the copy.
				if (props.Count > 0)
					obj = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, null);
				props.ForEach(p =>
				 {
					 p.SetValue(obj, MinDateTime, null);
				 });

				return obj;
			}


			public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, object customData)
			{
				return null;
			}

			public CodeTypeDeclaration ProcessImportedType(CodeTypeDeclaration typeDeclaration, CodeCompileUnit compileUnit)
			{
				return typeDeclaration;
			}

		}

		/// <summary>
		/// Reads without the surrogate; the MemoryStream wraps the given array rather than copying
		/// it.
		/// </summary>
		public static T JsonDeserialize<T>(byte[] array)
		{
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));

			using (MemoryStream ms = new MemoryStream(array))
			{
				return (T)serializer.ReadObject(ms);
			}
		}

		public static T JsonDeserialize<T>(string jsonString)
		{
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));

			// The string is encoded as UTF-8 bytes before it is read.
			using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
			{
				return (T)serializer.ReadObject(ms);
			}
		}

		public static T JsonDeserialize<T>(Stream stream)
		{
			var dtSurrogate = new DateTimeSurrogate();
			// Only the stream overload and serialization use the surrogate; the byte-array and
			// string overloads read dates unchanged.
			DataContractJsonSerializer jsonSer = new DataContractJsonSerializer(typeof(T), null, Int32.MaxValue, false, dtSurrogate, false);
			// Reading starts at the stream's current position, and the stream is left open for the
			// caller to dispose.
			return (T)jsonSer.ReadObject(stream);
		}

		public static byte[] JsonSerializeToByteArray<T>(T obj)
		{
			var dtSurrogate = new DateTimeSurrogate();
			// Same settings as the stream reader: no known types, no item limit (Int32.MaxValue),
			// extension data not ignored, and type information not always emitted.
			DataContractJsonSerializer jsonSer = new DataContractJsonSerializer(typeof(T), null, Int32.MaxValue, false, dtSurrogate, false);
			using (MemoryStream ms = new MemoryStream())
			{
				jsonSer.WriteObject(ms, obj);
				// ToArray copies only the bytes written, not the buffer's spare capacity.
				return ms.ToArray();
			}
		}
	}
}
