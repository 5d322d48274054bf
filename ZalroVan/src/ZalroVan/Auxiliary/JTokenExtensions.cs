using System.Reflection;
using Newtonsoft.Json.Linq;

namespace ZalroVan.Auxiliary
{
	internal static class JTokenExtensions
	{
		/// <summary>
		/// true if all the properties of the token are within and type stats are equivalent to the specified type
		/// false if one of the properties of the token are not within type properties or one property types are not equivalent
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="token"></param>
		/// <returns></returns>
		public static bool IsType<T>(this JToken token) where T:class
		{
			var actualType = typeof (T);
			return IsType(token, actualType);
		}

		/// <summary>
		/// true if all the properties of the token are within and type stats are equivalent to the specified type
		/// false if one of the properties of the token are not within type properties or one property types are not equivalent
		/// </summary>
		/// <param name="token"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public static bool IsType( this JToken token, System.Type type)
		{
			if (token==null)
				return false;

			bool result = true;
			// The cast throws for tokens that are not objects, and property names match
			// case-insensitively; property types are not compared.
			foreach (var pair in (JObject)token)
			{
				var key = pair.Key;
				if(type.GetProperty(key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase) == null)
				{
					result = false;
					break;
				}
			}

			return result;
		}
	}
}
