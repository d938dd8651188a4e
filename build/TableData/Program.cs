// Build step for the table data: turns the rows kept as JSON beside the data folder
// (StreamingAssets/Data/XxxPB.json, an array of rows) into the XxxPB.data files that TableBase
// reads. Every table class gets its file; a table with no JSON gets an empty one.
// Usage: dotnet run --project build/TableData [data folder]
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using ProtoBuf;
using SoltaTo.PB.Table;

static class Program
{
    static int Main(string[] args)
    {
        string dir = args.Length > 0 ? args[0] : "Assets/StreamingAssets/Data";
        Directory.CreateDirectory(dir);
        var tables = typeof(ITable).Assembly.GetTypes()
            .Where(t => typeof(ITable).IsAssignableFrom(t) && !t.IsAbstract && t.BaseType.IsGenericType);
        foreach (Type tableType in tables)
        {
            var table = (ITable)Activator.CreateInstance(tableType);
            string file = Path.GetFileName(table.TablePath);
            Type[] rowAndData = tableType.BaseType.GetGenericArguments();
            object data = Activator.CreateInstance(rowAndData[1]);
            string json = Path.Combine(dir, Path.ChangeExtension(file, ".json"));
            if (File.Exists(json))
            {
                PropertyInfo rows = rowAndData[1].GetProperties().First(p => p.PropertyType.GetGenericArguments().FirstOrDefault() == rowAndData[0]);
                Fill(rows, data, JsonDocument.Parse(File.ReadAllText(json)).RootElement);
            }
            using (FileStream stream = File.Create(Path.Combine(dir, file)))
                Serializer.NonGeneric.Serialize(stream, data);
            Console.WriteLine(file);
        }
        return 0;
    }

    // Sets one property of obj from JSON; a list property gets each array element added.
    static void Fill(PropertyInfo property, object obj, JsonElement json)
    {
        Type type = property.PropertyType;
        if (typeof(IList).IsAssignableFrom(type))
        {
            var list = (IList)property.GetValue(obj);
            foreach (JsonElement item in json.EnumerateArray())
                list.Add(Value(type.GetGenericArguments()[0], item));
        }
        else
            property.SetValue(obj, Value(type, json));
    }

    static object Value(Type type, JsonElement json)
    {
        if (type == typeof(string)) return json.GetString();
        if (type == typeof(int)) return json.GetInt32();
        if (type == typeof(long)) return json.GetInt64();
        if (type == typeof(float)) return json.GetSingle();
        if (type == typeof(double)) return json.GetDouble();
        if (type == typeof(bool)) return json.GetBoolean();
        object message = Activator.CreateInstance(type);
        foreach (JsonProperty field in json.EnumerateObject())
            Fill(type.GetProperty(field.Name), message, field.Value);
        return message;
    }
}
