// Stand-in for Easy Save 2: one file per identifier under Application.persistentDataPath. Every value
// is written and read through the ES2Type that ES2Init registered in ES2TypeManager.types for its
// type (an enum under typeof(Enum)), so ES2Init must have run first.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ES2
{
    /// <summary>Set by ES2Init once its type table is built.</summary>
    public static bool initialised;

    public static bool Exists(string identifier)
    {
        return File.Exists(ES2TypeManager.PathOf(identifier));
    }

    public static T Load<T>(string identifier)
    {
        using (var reader = ES2Reader.Create(identifier))
        {
            return reader.Read<T>();
        }
    }

    public static void Save<T>(T param, string identifier)
    {
        using (var writer = ES2Writer.Create(identifier))
        {
            writer.WriteValue(param);
            writer.Save(false);
        }
    }
}

public static class ES2TypeManager
{
    public static Dictionary<Type, ES2Type> types;

    internal static string PathOf(string identifier)
    {
        if (!ES2.initialised || types == null)
        {
            throw new InvalidOperationException("Easy Save is not initialised: ES2Init must run before ES2 is used.");
        }
        return Path.Combine(Application.persistentDataPath, identifier);
    }

    internal static ES2Type TypeOf(Type type)
    {
        if (types.TryGetValue(type.IsEnum ? typeof(Enum) : type, out ES2Type es2Type))
        {
            return es2Type;
        }
        throw new NotSupportedException("No ES2Type is registered for " + type.Name + ".");
    }
}

/// <summary>Writes and reads values of one type; the game's own types get bodies, the others only exist.</summary>
public class ES2Type
{
    public virtual void Write(object data, BinaryWriter writer)
    {
        throw new NotSupportedException(GetType().Name + " is not written by this stand-in.");
    }

    public virtual object Read(BinaryReader reader, Type type)
    {
        throw new NotSupportedException(GetType().Name + " is not read by this stand-in.");
    }
}

/// <summary>Collects the values in memory; Save writes the file.</summary>
public sealed class ES2Writer : IDisposable
{
    private readonly string path;
    private readonly MemoryStream buffer = new MemoryStream();
    private readonly BinaryWriter writer;

    private ES2Writer(string path)
    {
        this.path = path;
        writer = new BinaryWriter(buffer);
    }

    public static ES2Writer Create(string identifier)
    {
        return new ES2Writer(ES2TypeManager.PathOf(identifier));
    }

    public void Write<T>(List<T> param)
    {
        var type = ES2TypeManager.TypeOf(typeof(T));
        writer.Write(param.Count);
        foreach (var item in param)
        {
            type.Write(item, writer);
        }
    }

    internal void WriteValue<T>(T param)
    {
        ES2TypeManager.TypeOf(typeof(T)).Write(param, writer);
    }

    /// <summary>Writes the file; the game passes false, which this stand-in has no use for.</summary>
    public void Save(bool option)
    {
        writer.Flush();
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, buffer.ToArray());
    }

    public void Dispose()
    {
        writer.Dispose();
    }
}

/// <summary>Reads the values of one file back in the order they were written.</summary>
public sealed class ES2Reader : IDisposable
{
    private readonly BinaryReader reader;

    private ES2Reader(string path)
    {
        reader = new BinaryReader(new MemoryStream(File.ReadAllBytes(path)));
    }

    public static ES2Reader Create(string identifier)
    {
        return new ES2Reader(ES2TypeManager.PathOf(identifier));
    }

    public List<T> ReadList<T>()
    {
        var type = ES2TypeManager.TypeOf(typeof(T));
        int count = reader.ReadInt32();
        var list = new List<T>(count);
        for (int i = 0; i < count; i++)
        {
            list.Add((T)type.Read(reader, typeof(T)));
        }
        return list;
    }

    internal T Read<T>()
    {
        return (T)ES2TypeManager.TypeOf(typeof(T)).Read(reader, typeof(T));
    }

    public void Dispose()
    {
        reader.Dispose();
    }
}
