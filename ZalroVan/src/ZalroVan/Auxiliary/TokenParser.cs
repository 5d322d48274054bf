/*
 * Reads the numeric user id from the "sub" claim of a three-part, dot-separated token whose middle
 * part is base64url-encoded JSON. Malformed input of any kind yields null.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace ZalroVan.Auxiliary
{
    internal static class TokenParser
    {
        public static int? GetUserId(string accessToken)
        {
            try
            {
                if (!string.IsNullOrEmpty(accessToken))
                {
                    string[] tokenParts = accessToken.Split('.');
                    // Only tokens with exactly three dot-separated parts are examined; the payload
                    // is the middle one.
                    if (3 == tokenParts.Length)
                    {
                        var payload = tokenParts[1];
                        // Restores stripped base64 padding. A length of 22 (22 % 4 = 2) gets "=="
                        // to reach 24; 23 gets "=". A remainder of 1 also gets "=", which still
                        // fails decoding and ends in the catch.
                        if (0 != payload.Length % 4)
                        {
                            payload += 2 == (payload.Length % 4) ? "==" : "=";
                        }
                        byte[] data = Convert.FromBase64String(ReplaceBase64UrlCharacters(payload));
                        // The "sub" claim must be a JSON number fitting an int; otherwise
                        // deserialization throws and null is returned.
                        return JsonConvert.DeserializeObject<JwtTokenPayload>(Encoding.UTF8.GetString(data)).UserId;
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        private static string ReplaceBase64UrlCharacters(string s)
        {
            return s.Replace('-', '+').Replace('_', '/');
        }
     
        /// <summary>
        /// Only UserId is read from this payload type.
        /// </summary>
        class JwtTokenPayload
        {
            [JsonProperty(PropertyName = "sub")]
            public int UserId { get; set; }

            [JsonProperty(PropertyName = "fullname")]
            public string FullName { get; set; }
        }
    }
}
