/*
 * The JSON value container contract: a value acts as both a list and an ordered dictionary,
 * reports and sets which scalar or container type it holds, and writes itself as JSON. The file
 * also lists the parser's grammar tokens.
 */
using System;
using System.Collections;
using System.Collections.Specialized;


namespace LitJson
{

    public interface IJsonWrapper : IList, IOrderedDictionary
    {
        bool IsArray { get; }
        bool IsBoolean { get; }
        bool IsDouble { get; }
        bool IsInt { get; }
        bool IsLong { get; }
        bool IsObject { get; }
        bool IsString { get; }

        bool GetBoolean();
        double GetDouble();
        int GetInt();
        JsonType GetJsonType();
        long GetLong();
        string GetString();

        void SetBoolean(bool val);
        void SetDouble(double val);
        void SetInt(int val);
        void SetJsonType(JsonType type);
        void SetLong(long val);
        void SetString(string val);

        string ToJson();
        void ToJson(JsonWriter writer);
    }

    enum ParserToken
    {
        /// <summary>
        /// Starts above char's range so raw character codes and these tokens share one int space
        /// without clashing; for example, None is 65536.
        /// </summary>
        None = System.Char.MaxValue + 1,

        Number,
        True,
        False,
        Null,

        CharSeq,

        // Single char
        Char,

        Text,

        Object,
        ObjectPrime,
        Pair,
        PairRest,

        Array,
        ArrayPrime,
        Value,
        ValueRest,

        String,

        // Pseudo token that indicates the completion of the parsing process
        End,

        // Used to make the completion of the parsing process easier
        Epsilon
    }

}
