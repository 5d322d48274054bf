/*
 * Reinterprets a byte array as consecutive 4-byte floats in BitConverter's byte order; a length
 * not divisible by four throws, so 8 bytes give 2 floats and 7 bytes fail.
 */
using System;

namespace ZalroVan.BL.Weather
{
    class WeatherDataConverter
    {
        public static float[] ConvertData(byte[] byteArray)
        {
            if (byteArray.Length % 4 != 0)
            {
                throw new Exception("Corrupted data. Invalid length");
            }

            var data = new float[byteArray.Length >> 2];
            int index1 = 0;
            int index2 = 0;
            while (index1 < byteArray.Length)
            {
                data[index2] = BitConverter.ToSingle(byteArray, index1);
                index1 += sizeof(float);
                index2++;
            }

            return data;
        }
    }
}
