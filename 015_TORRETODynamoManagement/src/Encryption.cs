/*
 * Converts strings to and from Base64 text through byte-level encrypt and decrypt routines, using
 * UTF-16 encoding and overwriting intermediate byte arrays with zeros afterwards. Private builds a
 * 16-byte array by repeated mixing and offers apply-then-zero helpers.
 */
using System;
using System.Text;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.Management;

public static partial class Encryption
{
    public static string encryptStringToBase64(string str)
    {
        var data = Encoding.Unicode.GetBytes(str);
        var encData = Encryption.Private.encryptBytes(data);
        // Clearing runs only after encryption has read the plaintext bytes.
        for (int i = 0; i <= data.Length - 1; i++)
        {
            data[i] = (byte)0;
        }
        return Convert.ToBase64String(encData);
    }

    public static string decryptStringFromBase64(string base64Str)
    {
        var encData = Convert.FromBase64String(base64Str);
        var data = Encryption.Private.decryptBytes(encData);
        var str = Encoding.Unicode.GetString(data);

        // The string is decoded before this loop, so it keeps the text while the buffer is
        // cleared.
        for (int i = 0; i <= data.Length - 1; i++)
        {
            data[i] = 0;
        }
        return str;
    }

    [AutoOpen, CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Private
    {
        internal static byte[] getKey()
        {
            var entKey = new byte[16];
            for (int i = 0; i <= 15; i++)
            {
                // The two shifts swap nibbles, e.g. 0x3A becomes 0xA3.
                var restKeyVal = (byte)((byte)(entKey[i] - 168 - i) >> 4 | (byte)((byte)(entKey[i] - 168 - i) << 4));

                for (int j = 0; j <= 15; j++)
                {
                    // Every entry changes each round, so later rounds read earlier results.
                    entKey[j] = (byte)((byte)((byte)(entKey[j] ^ restKeyVal)) + (byte)115);
                }
            }
            return entKey;
        }

        internal static T applyAndZero<a, T>(FSharpFunc<a[], T> f, a[] arr)
        {
            var result = f.Invoke(arr);
            for (int i = 0; i <= arr.Length - 1; i++)
            {
                // Zeroing follows Invoke, so f sees the original contents.
                arr[i] = LanguagePrimitives.GenericZeroDynamic<a>();
            }
            return result;
        }

        internal static T aha<a, T>(FSharpFunc<Unit, a> get_Zero, FSharpFunc<a[], T> f, a[] arr)
        {
            var result = f.Invoke(arr);
            for (int i = 0; i <= arr.Length - 1; i++)
            {
                // get_Zero runs once per element to supply the fill value.
                arr[i] = get_Zero.Invoke(null);
            }
            return result;
        }
    }
}
